namespace Construct
{
    /// <summary>
    /// Each member is a distinct power of two, so several can be combined with bitwise OR. For
    /// example, TopLeft | TopRight gives 2 + 8 = 10.
    /// </summary>
    [Il2CppDummyDll.Token(Token = "0x20002A9")]
    public enum Air
    {
        /// <summary>
        /// No member equals 0, so a value of 0 means no position bit is set.
        /// </summary>
        [Il2CppDummyDll.Token(Token = "0x4000CEE")]Ground = 1,
        [Il2CppDummyDll.Token(Token = "0x4000CEF")]TopLeft = 2,
        [Il2CppDummyDll.Token(Token = "0x4000CF0")]Top = 4,
        [Il2CppDummyDll.Token(Token = "0x4000CF1")]TopRight = 8,
        [Il2CppDummyDll.Token(Token = "0x4000CF2")]Left = 16,
        [Il2CppDummyDll.Token(Token = "0x4000CF3")]Center = 32,
        [Il2CppDummyDll.Token(Token = "0x4000CF4")]Right = 64,
        [Il2CppDummyDll.Token(Token = "0x4000CF5")]BottomLeft = 128,
        [Il2CppDummyDll.Token(Token = "0x4000CF6")]Bottom = 256,
        [Il2CppDummyDll.Token(Token = "0x4000CF7")]BottomRight = 512,
        /// <summary>
        /// OnBorder is bit 1024 and can be combined with any position.
        /// </summary>
        [Il2CppDummyDll.Token(Token = "0x4000CF8")]OnBorder = 1024,
        /// <summary>
        /// The compass names the construction model reads: the same bits, north being the top.
        /// </summary>
        West = Left,
        East = Right,
        North = Top,
        South = Bottom,
        NorthWest = TopLeft,
        NorthEast = TopRight,
        SouthWest = BottomLeft,
        SouthEast = BottomRight,
        W = Left,
        E = Right,
        N = Top,
        S = Bottom,
        /// <summary>
        /// A piece on the border between cells stands on the two-by-two cells around it.
        /// </summary>
        Middle = OnBorder,
        /// <summary>
        /// No bits: what Section compares with to find a position with nothing set.
        /// </summary>
        Null = 0
    }

    /// <summary>
    /// None is 0, the default.
    /// </summary>
    [Il2CppDummyDll.Token(Token = "0x20002AA")]
    public enum SectionType
    {
        [Il2CppDummyDll.Token(Token = "0x4000CFA")]None = 0,
        [Il2CppDummyDll.Token(Token = "0x4000CFB")]Ground = 1,
        [Il2CppDummyDll.Token(Token = "0x4000CFC")]Wall = 2,
        [Il2CppDummyDll.Token(Token = "0x4000CFD")]Center = 3,
        [Il2CppDummyDll.Token(Token = "0x4000CFE")]InWater = 4,
        [Il2CppDummyDll.Token(Token = "0x4000CFF")]InWaterConnected = 5,
        [Il2CppDummyDll.Token(Token = "0x4000D00")]AirGround = 6
    }
}
