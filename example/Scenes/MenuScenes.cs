public static class MenuScenes { public static void BuildSplash() { } public static void BuildMainMenu() { } }
