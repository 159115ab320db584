public static class GuiBuilder { public static void Build() { } }
