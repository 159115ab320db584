public static class DragDropScene { public static void Build() { } }
