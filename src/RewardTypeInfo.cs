/*
 * Maps the JSON key "type" to an integer field.
 */
using Newtonsoft.Json;




public class RewardTypeInfo {
    
[JsonProperty("type")]
public int type;
}
