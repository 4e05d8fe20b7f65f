namespace WelbeRa {
    static class Constants {
        // a named-user program is one that has the named-user licence library loaded
        public const string NamedUserModuleMarker = "DalvoVex.dll";

        // the sessions server's address: a setting in WelbeRa.runtimeconfig.json
        public const string SessionsUrlSetting = "WelbeRa.SessionsUrl";

        // what the named-user sign-in leaves in an agent root: {"umn": ..., "accessToken": ...}
        public const string TokensFileName = "namedusertokens.json";
    }
}
