using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// 加密：DES，密文以數字表示
/// </summary>
public class ClsEncrypt
{
    /// <summary>
    /// Encrypts vText with DES under the 8-byte vKey (also the IV) and writes each byte of the
    /// cipher as three digits, so that the same text and key always give the same number.
    /// vMode "1", the only mode the site uses, is this encryption.
    /// </summary>
    public String EncryptToNum(String vText, String vKey, String vMode)
    {
        byte[] key = Encoding.ASCII.GetBytes(vKey);
        byte[] plain = Encoding.UTF8.GetBytes(vText);
        StringBuilder digits = new StringBuilder();
        using (DES des = DES.Create())
        using (ICryptoTransform encryptor = des.CreateEncryptor(key, key))
        {
            foreach (byte b in encryptor.TransformFinalBlock(plain, 0, plain.Length))
            {
                digits.Append(b.ToString("000"));
            }
        }
        return digits.ToString();
    }
}
