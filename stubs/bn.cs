// Stand-in for the start-up call of the string-hiding helpers that Html.cs makes: it does nothing and decodes nothing.
internal static class bn {
    internal static void CSV0V0001() {
    }
}
