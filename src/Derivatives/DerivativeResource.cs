/*
 * Derivative node that adds a URN and MIME type to the base item fields.
 */
namespace LightboxCore.Derivatives
{
    public class DerivativeResource : DerivativeItem
    {
        public string Urn { get; set; }

        public string Mime { get; set; }
    }
}
