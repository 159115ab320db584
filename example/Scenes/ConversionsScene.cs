public static class ConversionsScene { public static void Build() { } }
