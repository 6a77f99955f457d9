namespace EvroLor.Fonts.FontAwesome
{
    /// <summary>
    /// Icons of the embedded Font Awesome 4.7 font, each as its code point; NULL draws no icon.
    /// </summary>
    public enum FontAwesomeIcons
    {
        NULL = 0,
        ADDRESS_CARD_O = 0xf2bc,
        AT = 0xf1fa,
        CHECK = 0xf00c,
        CODE = 0xf121,
        INSTITUTION = 0xf19c,
        MAP_MARKER = 0xf041,
        MOBILE = 0xf10b,
        QUESTION = 0xf128,
        TAG = 0xf02b,
        USER = 0xf007,
    }
}
