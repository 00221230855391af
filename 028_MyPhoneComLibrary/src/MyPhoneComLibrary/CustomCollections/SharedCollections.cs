// The library's ThreadSafeDictionary is 005's copy built in QStatProcessor (030), its ThreadSafeList the one built in
// AssistantClient.Web (026).
global using QStatProcessor.SafeCollections;
global using AssistantClient.Web.CustomCollections;
