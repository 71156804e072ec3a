/*
 * Holds a user's email, first name and last name.
 */
using Newtonsoft.Json;

public class UserProfile
{
    [JsonProperty("email")] public string Email;
    [JsonProperty("first_name")] public string FirstName;
    [JsonProperty("last_name")] public string LastName;
}
