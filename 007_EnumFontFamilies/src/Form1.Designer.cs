namespace EnumFontFamilies
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components;
        private const int margin = 10;
    }
}
