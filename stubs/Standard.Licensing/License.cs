// Stand-in for the Standard.Licensing package, which no registry here serves. It holds only the
// members that LiveCUT's licence check calls, written for this project: a licence is an XML
// document whose <Signature> is an ECDSA P-256 / SHA-256 signature (DER, Base64) over the document
// without that element, checked against a Base64 SubjectPublicKeyInfo key through BouncyCastle.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Security;

namespace Standard.Licensing
{
    public class License
    {
        private readonly XElement _xml;

        private License(XElement xml)
        {
            _xml = xml;
        }

        /// <summary>
        /// Throws XmlException when the text is not XML.
        /// </summary>
        public static License Load(string xml) => new License(XElement.Parse(xml));

        /// <summary>
        /// UTC; a licence without an Expiration element never expires.
        /// </summary>
        public DateTime Expiration
        {
            get
            {
                var value = _xml.Element("Expiration")?.Value;
                return value == null
                    ? DateTime.MaxValue
                    : DateTime.Parse(value, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);
            }
        }

        public LicenseAttributes AdditionalAttributes => new LicenseAttributes(_xml.Element("LicenseAttributes"));

        /// <summary>
        /// False when the signature is missing, malformed or made with another key.
        /// </summary>
        public bool VerifySignature(string publicKey)
        {
            var signature = _xml.Element("Signature")?.Value;
            if (string.IsNullOrEmpty(signature)) return false;
            try
            {
                var signedContent = new XElement(_xml);
                signedContent.Element("Signature")!.Remove();
                byte[] data = Encoding.UTF8.GetBytes(signedContent.ToString(SaveOptions.DisableFormatting));

                ISigner verifier = SignerUtilities.GetSigner("SHA-256withECDSA");
                verifier.Init(false, PublicKeyFactory.CreateKey(Convert.FromBase64String(publicKey)));
                verifier.BlockUpdate(data, 0, data.Length);
                return verifier.VerifySignature(Convert.FromBase64String(signature));
            }
            catch (Exception ex) when (ex is FormatException || ex is ArgumentException || ex is InvalidOperationException || ex is System.IO.IOException)
            {
                return false;
            }
        }
    }

    public class LicenseAttributes
    {
        private readonly XElement? _xml;

        internal LicenseAttributes(XElement? xml)
        {
            _xml = xml;
        }

        /// <summary>
        /// The value of &lt;Attribute name="key"&gt;, or null when there is none.
        /// </summary>
        public string? Get(string key) =>
            _xml?.Elements("Attribute").FirstOrDefault(a => (string?)a.Attribute("name") == key)?.Value;
    }
}
