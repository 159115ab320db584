public static class KickingScene { public static void Build() { } }
