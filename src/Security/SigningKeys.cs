/*
 * Holds the launcher's embedded public key as a compile-time string constant; nothing shown here
 * parses or uses it.
 */
namespace VelraDex.Security;

internal static class SigningKeys
{
    /// <summary>
    /// Base64 text; as a const it is inlined wherever it is used at compile time, so code using it
    /// picks up a change only after recompiling.
    /// </summary>
    public const string PublicKey = "MIIBojANBgkqhkiG9w0BAQEFAAOCAY8AMIIBigKCAYEApF6c5jDZr+bV5xB7OqwRztoqTUw52a5JzlGV00zlCpFNe+s884pw/eS2UIjGv9RlXmngd/C36DrsZOjlkKcdbctfymBlZdYrkETmsM3l6WOC82tvFbEnFz0ziYDN2h+4g2Ux51FSXlplCb0TVTI73OFakFrAbC29yHkjNx2xx42XgnAKTDeIlTpX0s+nRUyMpF25KzxQ9F49CID/eeJjAavzcBaUUrmxZlZO0lRlfVIGFu6LcNo9bW26bahVAFSMLAIQuC9aFYCYmnhbQhaKu94hdMAupZ+JnGH+B3/Jdco4iEKP8gjICEA+gUINW+y4WTNgp3RPIEX5a/sCjoYdaYL5WS+tEqJYuy6yL9Zh/ZmMML5E23jSKjM3nz/rb9eIEU6YKplLi2mPEG3P+bWuJoTyOM+CoMyq91PFDw0SyVtr2Wk5rCB0juZ10cWPhrghLP4G15WW/VVON90aW2SFTAUsWkOWA0RhVGNrhgiNKQjpQFvreGyKHXyzJIy2R1PhAgMBAAE=";
}
