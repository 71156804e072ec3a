/*
 * Reports one level attempt as JSON: begin and end times, layer and level, a pass flag, the item
 * type, per-item costs, and removed and total item counts.
 */
using Newtonsoft.Json;

public class LevelProgressData
{
    [JsonProperty("begin_time")] public int BeginTime;
    [JsonProperty("end_time")] public int EndTime;
    [JsonProperty("item_type")] public int ItemType;
    [JsonProperty("item_costs")] public int[] ItemCosts;
    [JsonProperty("layer")] public int Layer;
    [JsonProperty("level")] public int Level;
    [JsonProperty("pass")] public bool Pass;
    [JsonProperty("remove_item")] public int RemoveItem;
    [JsonProperty("total_item")] public int TotalItem;
}
