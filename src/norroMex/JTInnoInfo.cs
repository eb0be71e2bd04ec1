/*
 * Copies the type, integer and string values of a PBX Info entry, so LogCall can print them
 * through this ToString.
 */
namespace norroMex
{
    public class JTInnoInfo : InnovaphoneV11PBX.Info
    {
        public JTInnoInfo(InnovaphoneV11PBX.Info i) : base()
        {
            type = i.type;
            vali = i.vali;
            vals = i.vals;
        }
        public override string ToString()
        {
            return "{ type = " + type + ", vali = " + vali.ToString() + ", vals = " + vals + " }";
        }
    }
}
