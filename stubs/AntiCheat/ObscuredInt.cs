// Stand-in for Anti-Cheat Toolkit's ObscuredInt (CodeStage.AntiCheat.ObscuredTypes): an int kept xor-ed with a random key.
namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredInt
    {
        static readonly System.Random keys = new System.Random();
        readonly int key, hidden;

        ObscuredInt(int value)
        {
            key = keys.Next(int.MinValue, int.MaxValue);
            hidden = value ^ key;
        }

        public static implicit operator ObscuredInt(int value) { return new ObscuredInt(value); }
        public static implicit operator int(ObscuredInt o) { return o.hidden ^ o.key; }
        public override string ToString() { return ((int)this).ToString(); }
    }
}
