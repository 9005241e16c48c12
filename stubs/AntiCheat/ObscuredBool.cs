// Stand-in for Anti-Cheat Toolkit's ObscuredBool (CodeStage.AntiCheat.ObscuredTypes): a bool kept xor-ed with a random key.
namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredBool
    {
        static readonly System.Random keys = new System.Random();
        readonly byte key, hidden;

        ObscuredBool(bool value)
        {
            key = (byte)keys.Next(256);
            hidden = (byte)((value ? 1 : 0) ^ key);
        }

        public static implicit operator ObscuredBool(bool value) { return new ObscuredBool(value); }
        public static implicit operator bool(ObscuredBool o) { return (o.hidden ^ o.key) != 0; }
        public override string ToString() { return ((bool)this).ToString(); }
    }
}
