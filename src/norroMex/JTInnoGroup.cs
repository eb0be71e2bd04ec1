/*
 * Copies a PBX Group entry and adds acdGroupsID, which starts at 0; ToString prints all three
 * fields.
 */
namespace norroMex
{
	public class JTInnoGroup : InnovaphoneV11PBX.Group
	{
		public int acdGroupsID;

        public JTInnoGroup(InnovaphoneV11PBX.Group g)
            : base()
        {
            this.active = g.active;
            this.group = g.group;
            this.acdGroupsID = 0;
        }
		public override string ToString()
		{
			return "{ active = " + active + ", group = " + group + ", acdGroupsID = " + acdGroupsID + " }";
		}
	}
}
