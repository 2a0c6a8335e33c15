public static class XLocalization {

    // The keys are the English texts, and English is the only language shipped.
    public static string Get (string _key) {
        return _key;
    }
}
