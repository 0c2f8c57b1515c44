// Stand-in for DevExpress skins and look-and-feel: each skin is a named colour set that SetSkinStyle applies to the
// open windows (and XtraForm applies to each new one).
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Skins
{
    public class SkinContainer
    {
        internal SkinContainer(string name, Color back, Color fore) { SkinName = name; BackColor = back; ForeColor = fore; }
        public string SkinName { get; }
        internal Color BackColor { get; }
        internal Color ForeColor { get; }
    }
    public class SkinContainerCollection : List<SkinContainer>
    {
        public SkinContainer this[string name] => Find(s => s.SkinName == name);
    }
    public class SkinManager
    {
        public static SkinManager Default { get; } = new SkinManager();
        /// <summary>
        /// Holds a fixed set of nine names, whereas the real skin manager lists the skins
        /// registered with it.
        /// </summary>
        public SkinContainerCollection Skins { get; } = new SkinContainerCollection
        {
            new SkinContainer("DevExpress Style", SystemColors.Control, SystemColors.ControlText),
            new SkinContainer("Office 2019 Colorful", Color.FromArgb(243, 243, 243), Color.Black),
            new SkinContainer("Office 2019 Black", Color.FromArgb(68, 68, 68), Color.WhiteSmoke),
            new SkinContainer("Blue", Color.FromArgb(212, 226, 244), Color.Black),
            new SkinContainer("Caramel", Color.FromArgb(235, 222, 196), Color.Black),
            new SkinContainer("The Asphalt World", Color.FromArgb(96, 96, 96), Color.White),
            new SkinContainer("VS2010", Color.FromArgb(47, 69, 102), Color.White),
            new SkinContainer("Lilian", Color.FromArgb(238, 232, 245), Color.Black),
            new SkinContainer("Seven Classic", Color.FromArgb(220, 231, 245), Color.Black),
        };
    }
}

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
        public string SkinName { get; private set; } = "DevExpress Style";
        public void SetSkinStyle(string skinName)
        {
            if (Skins.SkinManager.Default.Skins[skinName] == null) return;
            SkinName = skinName;
            foreach (Form form in Application.OpenForms) Apply(form);
        }
        /// <summary>
        /// Only a back and fore colour is set on the form here, whereas real skins repaint the
        /// library's own controls through their skin painters.
        /// </summary>
        internal void Apply(Form form)
        {
            var skin = Skins.SkinManager.Default.Skins[SkinName];
            if (skin == null) return;
            form.BackColor = skin.BackColor;
            form.ForeColor = skin.ForeColor;
        }
    }
}
