// Part of the Standard.Licensing stand-in (see License.cs): the validation chain the licence check
// calls.
using System.Collections.Generic;

namespace Standard.Licensing.Validation
{
    /// <summary>
    /// Only Message is declared here; the library's failure interface also carries HowToResolve.
    /// </summary>
    public interface IValidationFailure
    {
        string Message { get; }
    }

    public static class LicenseValidationExtensions
    {
        public static LicenseValidationChain Validate(this License license) => new LicenseValidationChain(license);
    }

    public class LicenseValidationChain
    {
        private readonly License _license;
        private readonly List<IValidationFailure> _failures = new List<IValidationFailure>();

        internal LicenseValidationChain(License license)
        {
            _license = license;
        }

        public LicenseValidationChain Signature(string publicKey)
        {
            if (!_license.VerifySignature(publicKey))
                _failures.Add(new ValidationFailure("License signature validation error!"));
            return this;
        }

        /// <summary>
        /// Empty when every check of the chain passed.
        /// </summary>
        public IEnumerable<IValidationFailure> AssertValidLicense() => _failures;

        private class ValidationFailure : IValidationFailure
        {
            public ValidationFailure(string message)
            {
                Message = message;
            }

            public string Message { get; }
        }
    }
}
