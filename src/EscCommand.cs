namespace SaleSystemDemo
{
    /// <summary>
    /// ESC/POS commands written into the printed receipt.
    /// </summary>
    public class EscCommand
    {
        /// <summary>ESC @: initialise the printer.</summary>
        public byte[] RESET = { 0x1B, 0x40 };
        /// <summary>ESC ! 0: font A, normal size.</summary>
        public byte[] FONT_A_MIN = { 0x1B, 0x21, 0x00 };
        /// <summary>ESC d n: feed the paper n lines, a short feed.</summary>
        public byte[] PAPER_THROW_S = { 0x1B, 0x64, 0x02 };
    }
}
