/*
 * Tests the encrypt, decrypt, change-password, security-information and digital-signature forms
 * against PDFs made for each test. Results are checked with PdfSharp and, for the signature, with
 * a CMS check of the written bytes. Fill puts a form's text inputs and its source and output paths
 * into both Text and Tag. Process clicks through and waits for the form's worker, and Opens tells
 * whether a password opens a file in a given mode. Each check of TestUtil.Messages expects it to
 * hold only what the latest Ui run reported, and refused runs must leave no output file.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography.Pkcs;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Xunit;

namespace PDFSuperToolkit.Tests
{
    public class SecurityTests
    {
        static readonly string[] Pages = { "First page", "Second page" };

        /// <summary>
        /// Takes field names and values as alternating pairs and appends the source path, and the
        /// output path unless strOutput is null, as further pairs, so those are written last. For
        /// Fill(form, "a.pdf", null, "txtPassword", "x") the list becomes txtPassword, x,
        /// txtSourcePDFFile, a.pdf. The chained assignment gives Text the value first and then
        /// gives Tag the same value.
        /// </summary>
        static Form Fill(Form form, string strSource, string strOutput, params string[] strFields)
        {
            strFields = strFields.Concat(new[] { "txtSourcePDFFile", strSource }).Concat(strOutput == null ? new string[0] : new[] { "txtOutputFile", strOutput }).ToArray();
            for (int i = 0; i < strFields.Length; i += 2) TestUtil.Get<TextEdit>(form, strFields[i]).Tag = TestUtil.Get<TextEdit>(form, strFields[i]).Text = strFields[i + 1];
            return form;
        }

        static void Process(Form form)
        {
            TestUtil.ClickProcessTwice(form);
            TestUtil.WaitForWorker(form);
        }

        /// <summary>
        /// Only PdfReaderException counts as a failed open; any other exception is left to fail the
        /// test. The document is disposed at once, because only whether it opens matters.
        /// </summary>
        static bool Opens(string strFile, string strPassword, PdfDocumentOpenMode mode = PdfDocumentOpenMode.Import)
        {
            try { PdfReader.Open(strFile, strPassword, mode).Dispose(); return true; }
            catch (PdfReaderException) { return false; }
        }

        [Fact]
        public void EncryptSetsPasswordsPermissionsAndEncryption()
        {
            string strFolder = TestUtil.NewFolder();
            string strSource = TestUtil.MakePdf(Path.Combine(strFolder, "in.pdf"), Pages);
            // Combo indexes 0, 1 and 2 must produce security handler versions 4, 2 and 1
            // respectively.
            int[] intVersions = { 4, 2, 1 };
            for (int i = 0; i < 3; i++)
            {
                string strOutput = Path.Combine(strFolder, $"out{i}.pdf");
                TestUtil.Ui(() =>
                {
                    var form = Fill(new frmEncrypt(), strSource, strOutput, "txtUserPassword", "u", "txtConfirmUserPassword", "u", "txtOwnerPassword", "o", "txtConfirmOwnerPassword", "o");
                    // Print and annotate are unchecked while copying and modifying stay allowed,
                    // so the permission checks below cover both refused and allowed flags.
                    TestUtil.Get<CheckEdit>(form, "chkAllowPrint").Checked = false;
                    TestUtil.Get<CheckEdit>(form, "chkAllowAnnotate").Checked = false;
                    TestUtil.Get<ComboBoxEdit>(form, "cboEncryption").SelectedIndex = i;
                    Process(form);
                });
                Assert.Equal(new[] { "Encryption Successful" }, TestUtil.Messages);
                // An empty password is refused. The user password opens the file for import but
                // not for Modify, while the owner password opens it for Modify, which shows the
                // two passwords were kept apart.
                Assert.False(Opens(strOutput, ""));
                Assert.False(Opens(strOutput, "u", PdfDocumentOpenMode.Modify));
                Assert.True(Opens(strOutput, "o", PdfDocumentOpenMode.Modify));
                Assert.Equal(Pages, TestUtil.PageTexts(strOutput, "u"));
                using (var document = PdfReader.Open(strOutput, "u", PdfDocumentOpenMode.Import))
                {
                    Assert.Equal(intVersions[i], document.SecurityHandler.Elements.GetInteger("/V"));
                    Assert.False(document.SecuritySettings.PermitPrint);
                    Assert.True(document.SecuritySettings.PermitExtractContent);
                    Assert.True(document.SecuritySettings.PermitModifyDocument);
                    Assert.False(document.SecuritySettings.PermitAnnotations);
                }
            }
            string strNone = Path.Combine(strFolder, "none.pdf");
            // A user password whose confirmation differs ("u" against "v") is refused. The next
            // run has matching passwords but an empty output path and is refused for that; the
            // none.pdf check covers the first run.
            TestUtil.Ui(() => Process(Fill(new frmEncrypt(), strSource, strNone, "txtUserPassword", "u", "txtConfirmUserPassword", "v")));
            Assert.Equal(new[] { "Passwords do not match their confirmation" }, TestUtil.Messages);
            TestUtil.Ui(() => Process(Fill(new frmEncrypt(), strSource, "", "txtUserPassword", "u", "txtConfirmUserPassword", "u")));
            Assert.Equal(new[] { "Output File cannot be blank" }, TestUtil.Messages);
            Assert.False(File.Exists(strNone));
        }

        [Fact]
        public void DecryptRemovesSecurityWithTheOwnerPasswordOnly()
        {
            string strFolder = TestUtil.NewFolder();
            // The source gets the user password "u" and the owner password "o".
            string strSource = TestUtil.MakePdf(Path.Combine(strFolder, "in.pdf"), Pages, "u", "o");
            string strOutput = Path.Combine(strFolder, "out.pdf");
            // A wrong password and the user password are both refused with the same message and no
            // file, so decryption needs the owner password.
            foreach (string strPassword in new[] { "x", "u" })
            {
                TestUtil.Ui(() => Process(Fill(new frmDecrypt(), strSource, strOutput, "txtPassword", strPassword)));
                Assert.StartsWith("The password is incorrect.", TestUtil.Messages.Single());
                Assert.False(File.Exists(strOutput));
            }
            TestUtil.Ui(() => Process(Fill(new frmDecrypt(), strSource, strOutput, "txtPassword", "o")));
            Assert.Equal(new[] { "Decryption Successful" }, TestUtil.Messages);
            // The output opens with no password in Modify mode, so it carries no security at all.
            Assert.True(Opens(strOutput, "", PdfDocumentOpenMode.Modify));
            Assert.Equal(Pages, TestUtil.PageTexts(strOutput));
        }

        [Fact]
        public void ChangePasswordReplacesBothPasswords()
        {
            string strFolder = TestUtil.NewFolder();
            string strSource = TestUtil.MakePdf(Path.Combine(strFolder, "in.pdf"), Pages, "u1", "o1");
            string strOutput = Path.Combine(strFolder, "out.pdf");
            string[] strNew = { "txtUserPassword", "u2", "txtConfirmUserPassword", "u2", "txtOwnerPassword", "o2", "txtConfirmOwnerPassword", "o2" };
            // The current password given is the owner password "o1", and all four new fields are
            // filled. Afterwards neither old password opens the file, the new user password does,
            // and the new owner password opens it in Modify mode.
            TestUtil.Ui(() => Process(Fill(new frmChangePassword(), strSource, strOutput, strNew.Concat(new[] { "txtCurrentPassword", "o1" }).ToArray())));
            Assert.Equal(new[] { "Password Change Successful" }, TestUtil.Messages);
            Assert.False(Opens(strOutput, "u1"));
            Assert.False(Opens(strOutput, "o1"));
            Assert.True(Opens(strOutput, "u2"));
            Assert.True(Opens(strOutput, "o2", PdfDocumentOpenMode.Modify));
            Assert.Equal(Pages, TestUtil.PageTexts(strOutput, "u2"));

            // The output is deleted so that the final File.Exists check speaks only for the two
            // refused runs that follow.
            File.Delete(strOutput);
            // The old user password is not accepted as the current password.
            TestUtil.Ui(() => Process(Fill(new frmChangePassword(), strSource, strOutput, strNew.Concat(new[] { "txtCurrentPassword", "u1" }).ToArray())));
            Assert.StartsWith("The password is incorrect.", TestUtil.Messages.Single());
            // Only the owner fields are given here, and their confirmation differs, so the run is
            // refused.
            TestUtil.Ui(() => Process(Fill(new frmChangePassword(), strSource, strOutput, "txtCurrentPassword", "o1", "txtOwnerPassword", "o2", "txtConfirmOwnerPassword", "o3")));
            Assert.Equal(new[] { "Passwords do not match their confirmation" }, TestUtil.Messages);
            Assert.False(File.Exists(strOutput));
        }

        [Fact]
        public void SecurityInformationShowsPlainAndEncryptedState()
        {
            string strFolder = TestUtil.NewFolder();
            string strPlain = TestUtil.MakePdf(Path.Combine(strFolder, "plain.pdf"), Pages);
            string strEncrypted = Path.Combine(strFolder, "enc.pdf");
            // The encrypted source is made with PdfSharp directly: a plain file is reopened in
            // Modify mode, given both passwords, V2 128-bit encryption and copying turned off,
            // then saved under the same path.
            using (var document = PdfReader.Open(TestUtil.MakePdf(strEncrypted, Pages), PdfDocumentOpenMode.Modify))
            {
                document.SecuritySettings.UserPassword = "u";
                document.SecuritySettings.OwnerPassword = "o";
                document.SecurityHandler.SetEncryption(PdfSharp.Pdf.Security.PdfDefaultEncryption.V2With128Bits);
                document.SecuritySettings.PermitExtractContent = false;
                document.Save(strEncrypted);
            }
            // Runs the information form on a file with a password and renders its list as
            // "name=value" pairs joined by "; ", using each row's text and its SubItems[1].
            Func<string, string, string> Show = (strFile, strPassword) =>
            {
                string strResult = null;
                TestUtil.Ui(() =>
                {
                    var form = Fill(new frmSecurityInformation(), strFile, null, "txtPassword", strPassword);
                    TestUtil.Click(form, "btnProcess");
                    strResult = string.Join("; ", TestUtil.Get<ListView>(form, "lvSecurityInformation").Items.Cast<ListViewItem>().Select(i => i.Text + "=" + i.SubItems[1].Text));
                });
                return strResult;
            };
            Assert.Equal("Encrypted=No; Encryption=None; User Password=No; Owner Password=No; Printing=Allowed; Copying=Allowed; Modifying=Allowed; Annotating=Allowed; " +
                "Filling Forms=Allowed; Assembling=Allowed; High Quality Printing=Allowed", Show(strPlain, ""));
            // Turning off content extraction shows up as Copying=Not Allowed, and the V2 128-bit
            // choice as 128-bit RC4; every other permission stays allowed.
            Assert.Equal("Encrypted=Yes; Encryption=128-bit RC4; User Password=Yes; Owner Password=Yes; Printing=Allowed; Copying=Not Allowed; Modifying=Allowed; Annotating=Allowed; " +
                "Filling Forms=Allowed; Assembling=Allowed; High Quality Printing=Allowed", Show(strEncrypted, "u"));
            // A wrong password leaves the list empty and reports one message.
            Assert.Equal("", Show(strEncrypted, "x"));
            Assert.StartsWith("The password is incorrect.", TestUtil.Messages.Single());
        }

        [Fact]
        public void DigitalSignatureSignsTheWholeFileWithTheCertificate()
        {
            string strFolder = TestUtil.NewFolder();
            string strSource = TestUtil.MakePdf(Path.Combine(strFolder, "in.pdf"), Pages);
            string strOutput = Path.Combine(strFolder, "out.pdf");
            string strCertificate = Path.Combine(strFolder, "cert.pfx");
            // Makes a 2048-bit RSA key pair and a self-signed certificate, with issuer equal to
            // subject, valid from a day ago for one year. Both are stored under the alias "signer"
            // in a PKCS#12 file protected with "certpw".
            var generator = new RsaKeyPairGenerator();
            generator.Init(new KeyGenerationParameters(new SecureRandom(), 2048));
            AsymmetricCipherKeyPair keys = generator.GenerateKeyPair();
            var certificateGenerator = new X509V3CertificateGenerator();
            certificateGenerator.SetSerialNumber(Org.BouncyCastle.Math.BigInteger.One);
            certificateGenerator.SetIssuerDN(new X509Name("CN=PDF Super Tester"));
            certificateGenerator.SetSubjectDN(new X509Name("CN=PDF Super Tester"));
            certificateGenerator.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            certificateGenerator.SetNotAfter(DateTime.UtcNow.AddYears(1));
            certificateGenerator.SetPublicKey(keys.Public);
            var store = new Pkcs12StoreBuilder().Build();
            store.SetKeyEntry("signer", new AsymmetricKeyEntry(keys.Private), new[] { new X509CertificateEntry(certificateGenerator.Generate(new Asn1SignatureFactory("SHA256WITHRSA", keys.Private))) });
            using (FileStream stream = File.Create(strCertificate)) store.Save(stream, "certpw".ToCharArray(), new SecureRandom());

            // Field names and values alternate. Index 1 holds the certificate password, which is
            // first wrong and then replaced with "certpw" for the later runs.
            string[] strFields = { "txtCertificatePassword", "wrong", "txtReason", "Approved", "txtLocation", "Berlin", "txtCertificateFile", strCertificate };
            TestUtil.Ui(() => Process(Fill(new frmDigitalSignature(), strSource, strOutput, strFields)));
            Assert.StartsWith("Unable to open the certificate.", TestUtil.Messages.Single());
            Assert.False(File.Exists(strOutput));
            strFields[1] = "certpw";
            TestUtil.Ui(() => Process(Fill(new frmDigitalSignature(), strSource, "", strFields)));
            Assert.Equal(new[] { "Output File cannot be blank" }, TestUtil.Messages);
            TestUtil.Ui(() => Process(Fill(new frmDigitalSignature(), strSource, strOutput, strFields)));
            Assert.Equal(new[] { "Signing Successful" }, TestUtil.Messages);

            byte[] bytFile = File.ReadAllBytes(strOutput);
            // ASCII decoding turns each byte into exactly one char, so string positions below are
            // also byte offsets in the file.
            string strFile = Encoding.ASCII.GetString(bytFile);
            Assert.Contains("/Reason(Approved)", strFile);
            // Only the first /ByteRange entry is read. Its four numbers are the start and length
            // of the signed part before the signature, then the start and length of the signed
            // part after it.
            Match range = Regex.Match(strFile, @"/ByteRange\s*\[\s*(\d+)\s+(\d+)\s+(\d+)\s+(\d+)\s*\]");
            int[] intRange = Enumerable.Range(1, 4).Select(i => int.Parse(range.Groups[i].Value)).ToArray();
            // The first part starts at 0 and the second ends at the file length, so the signature
            // covers the whole file except the gap. For [0 100 200 50] the file is 250 bytes, the
            // gap runs from offset 100 to 199, and the signed data is bytes 0 to 99 followed by
            // bytes 200 to 249.
            Assert.Equal(0, intRange[0]);
            Assert.Equal(bytFile.Length, intRange[2] + intRange[3]);
            // The gap must hold exactly one hex string in angle brackets, and the hex pairs
            // between the brackets are decoded into the signature bytes.
            string strContents = strFile.Substring(intRange[1], intRange[2] - intRange[1]);
            Assert.Matches(@"^<[0-9A-Fa-f]+>$", strContents);
            byte[] bytSignature = Enumerable.Range(0, (strContents.Length - 2) / 2).Select(i => Convert.ToByte(strContents.Substring(1 + 2 * i, 2), 16)).ToArray();
            byte[] bytSigned = bytFile.Take(intRange[1]).Concat(bytFile.Skip(intRange[2])).ToArray();
            // The content is marked detached, so the CMS signature is checked against the file
            // bytes outside the gap. CheckSignature(true) verifies the signature only, without
            // validating the certificate chain.
            var cms = new SignedCms(new ContentInfo(bytSigned), true);
            cms.Decode(bytSignature);
            cms.CheckSignature(true);
            // The signer's certificate must be the one generated above, and the pages must still
            // read back unchanged.
            Assert.Equal("CN=PDF Super Tester", cms.SignerInfos[0].Certificate.Subject);
            Assert.Equal(Pages, TestUtil.PageTexts(strOutput));
        }
    }
}
