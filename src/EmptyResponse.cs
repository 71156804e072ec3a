/*
 * Declares a JSON type with no fields, for payloads that carry nothing.
 */
using Newtonsoft.Json;

public class EmptyResponse
{
}
