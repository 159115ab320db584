public static class PassingTargetsScene { public static void Build() { } }
