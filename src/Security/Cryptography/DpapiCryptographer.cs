using System;
using System.Security.Cryptography;


namespace Sellario.Security.Cryptography
{
    /// <summary>
    /// This class provides an implementation of the Microsoft DPAPI crypto services.
    /// </summary>
    public sealed class DpapiCryptographer
    {
        #region Private Variables
        /// <summary>
        /// Fixed at construction. Data must be decrypted with the same scope. LocalMachine, the
        /// default, lets any account on the machine decrypt; CurrentUser limits decryption to the
        /// encrypting user.
        /// </summary>
        private DataProtectionScope storeScope;
        #endregion

        #region Constructors/Destructor
        /// <summary>
        /// This is the default constructor for this class.
        /// </summary>
        public DpapiCryptographer() : this(DataProtectionScope.LocalMachine) { }

        /// <summary>
        /// This constructor allows you to set the DPAPI store location.
        /// </summary>
        public DpapiCryptographer(DataProtectionScope storeScope)
        {
            this.storeScope = storeScope;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// This property gets the store location used for this implementation.
        /// </summary>
        public DataProtectionScope StoreScope
        {
            get { return storeScope; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// This is a shortcut method that calls Encrypt(byte[],byte[]) and passes
        /// null into the entropy parameter.  Calling this method is the equivalent
        /// of calling Encrypt(plainText,null).
        /// </summary>
        public byte[] Encrypt(byte[] plaintext)
        {
            return Encrypt(plaintext, null);
        }

        /// <summary>
        /// This method is used to encrypt a plaintext with additional random
        /// entropy.  Entropy is normally used to add addition randomness to
        /// encryption data so that someone cannot use a known vulnerability
        /// in the algorithm or key to decrypt the result.
        /// </summary>
        public byte[] Encrypt(byte[] plaintext, byte[] entropy)
        {
            if (plaintext == null)
            {
                throw new ArgumentNullException("plainText");
            }

            // Empty input is rejected before DPAPI is called.
            if (plaintext.Length == 0)
            {
                throw new ArgumentException("ByteArrayValueMustBeGreaterThanZeroBytes", "plainText");
            }

            // The result can only be decrypted on this machine, or by this user under CurrentUser,
            // and is longer than the plaintext.
            return ProtectedData.Protect(plaintext, entropy, storeScope);
        }






        /// <summary>
        /// This method is a shortcut method that calls the byte[], byte[] variant
        /// and passes null into the entropy parameter.  Calling this method is the
        /// equivalent of calling Decrypt(cipherText, null).
        /// </summary>
        public byte[] Decrypt(byte[] cipherText)
        {
            return Decrypt(cipherText, null);
        }

        /// <summary>
        /// This method is used to decrypt a ciphertext back into its plaintext form.
        /// You can also optionally specify what entropy to use when performing the
        /// decryption.  All specified args must be the exact same values as used
        /// during encryption otherwise the decryption operation will throw an exception.
        /// </summary>
        public byte[] Decrypt(byte[] cipherText, byte[] entropy)
        {
            if (cipherText == null)
            {
                throw new ArgumentNullException("cipherText");
            }

            if (cipherText.Length == 0)
            {
                throw new ArgumentException("ArrayValueMustBeGreaterThanZeroBytes", "cipherText");
            }

            // Throws CryptographicException if the entropy or scope differ from those used to
            // encrypt, or if the data was altered.
            return ProtectedData.Unprotect(cipherText, entropy, storeScope);
        }
        #endregion
    }
}
