/*
 * Tracks one PBX call across its successive CallInfo events and detects pickups and transfers.
 * processNextInfo stores the latest CallInfo, reads the peer, own and picking numbers from its
 * number list, and classifies the event. The caller reports any result and then clears the
 * matching number with resetPickupInfo or resetTransferInfo.
 */
using InnovaphoneV11PBX;

namespace norroMex
{
	public class JTInnoCall
	{
        public InnovaphoneV11PBX.CallInfo call { get; set; }          // contents of the <call>-tag
		public string  e164PickingFrom { get; set; }
		public string  e164Peer { get; set; }
		public string  e164This { get; set; }
		public string  e164TransferFrom { get; set; }

		static readonly log4net.ILog logger = log4net.LogManager.GetLogger( typeof(JTInnoCall) );

        public enum JCALL_RESULT
        {
            NO_ACTION        = 0,
            PICKED_CALL      = 1,
            TRANSFERRED_CALL = 2
        }

		public JTInnoCall() : base()
		{
			this.call = null;

			this.e164PickingFrom = "";
			this.e164TransferFrom = "";
			this.e164Peer = "";
			this.e164This = "";
		}

        public JCALL_RESULT processNextInfo(CallInfo c)
        {
            JCALL_RESULT res = JCALL_RESULT.NO_ACTION;
            this.call = c;

            // msg == "r-ct" => call transfer
            if (this.isReceivingCallTransfer())
            {
                this.e164TransferFrom = this.e164Peer;
                res = JCALL_RESULT.TRANSFERRED_CALL;
            }

            extractPeer();
            extractThis();
            extractPicking();

            // msg == "x-conn" => connected (or trying to connect)

            if (isConnectingToPicking())
            {
                // A pickup overrides a transfer detected in the same event.
                res = JCALL_RESULT.PICKED_CALL;
            }

            logger.Info("processNextInfo - res == " + res + " - { e164This == " + this.e164This + ", e164Peer == " + this.e164Peer + ", e164PickingFrom == " + this.e164PickingFrom + ", e164TransferFrom == " + this.e164TransferFrom + "}");

            return res;
        }

        private void extractPeer()
        {
            if (this.call == null || this.call.No == null)
                return;

            // The last entry of type peer wins. With no such entry, the field keeps its value from
            // earlier events; the same holds for the own and picking numbers.
            for (int i = 0; i < this.call.No.Length; i++)
            {
                if (this.call.No[i].type == "peer")
                {
                    this.e164Peer = this.call.No[i].e164;
                }
            }
        }

        private void extractThis()
        {
            if (this.call == null || this.call.No == null)
                return;

            for (int i = 0; i < this.call.No.Length; i++)
            {
                if (this.call.No[i].type == "this")
                {
                    this.e164This = this.call.No[i].e164;
                }
            }
        }

        private void extractPicking()
        {
            if (this.call == null || this.call.No == null)
                return;

            for (int i = 0; i < this.call.No.Length; i++)
            {
                // Only the first picking entry counts. The number is taken from the first leg2
                // entry, and the field is left unchanged if there is none.
                if (this.call.No[i].type == "picking")
                {
                    for (int j = 0; j < this.call.No.Length; j++)
                    {
                        if (this.call.No[j].type == "leg2")
                        {
                            this.e164PickingFrom = this.call.No[j].e164;
                            return;
                        }
                    }

                    return;
                }
            }
        }

        private bool isReceivingCallTransfer()
        {
            if (this.call == null)
                return false;

            if (this.call.msg == "r-ct")
                return true;

            return false;
        }

        private bool isConnectingToPicking()
        {
            if (this.call == null)
                return false;

            if (this.call.msg == "x-conn")
            {
                // e164PickingFrom persists until reset, so an x-conn after an earlier picking
                // event also counts as a pickup.
                if (this.e164PickingFrom.Length > 0)
                {
                    return true;
                }
            }

            return false;
        }

        public void resetPickupInfo()
        {
            e164PickingFrom = "";
        }

        public void resetTransferInfo()
        {
            e164TransferFrom = "";
        }
    }
}
