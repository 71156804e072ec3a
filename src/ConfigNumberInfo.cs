/*
 * Holds one integer that Newtonsoft.Json maps from the "conf_num" key.
 */
using Newtonsoft.Json;


public class ConfigNumberInfo{
    
[JsonProperty("conf_num")]
public int conf_num;
}
