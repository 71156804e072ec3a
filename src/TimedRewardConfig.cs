/*
 * Maps the JSON keys "type" and "second" to two integer fields.
 */
using Newtonsoft.Json;



public class TimedRewardConfig{
    
[JsonProperty("type")]
public int type;
[JsonProperty("second")]
public int second;
}
