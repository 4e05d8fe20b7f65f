namespace WelbeRa {
    static class Helpers {
        public static bool IsNullOrEmpty(string? value) => string.IsNullOrEmpty(value);
    }
}
