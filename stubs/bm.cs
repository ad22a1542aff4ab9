// Stand-in for the string-hiding helper that Html.cs calls: it decodes nothing.
// fe returns the hidden text as it is given, so what Html.cs hides stays hidden in its output.
internal static class bm {
    internal static string fe(string s) {
        return s;
    }

    internal static void fb() {
    }
}
