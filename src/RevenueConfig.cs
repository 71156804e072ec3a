/*
 * Maps the JSON keys "type" and "revenue" to an integer type and a float revenue.
 */
using Newtonsoft.Json;



public class RevenueConfig{
    
[JsonProperty("type")]
public int type;
[JsonProperty("revenue")]
public float revenue;
}
