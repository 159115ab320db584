public static class SequenceScene { public static void Build() { } }
