/*
 * Default IHbAdListener whose six callbacks do nothing, so a subclass overrides only the events it
 * needs.
 */
namespace HbSdk.Listener
{
    public class HbAdListener : IHbAdListener
    {
        public HbAdListener()
        {
        }

        public virtual void onAdShow(){

        }

		public virtual void onAdFailed(string error){
		}

		public virtual void onAdReady(){
		}

		public virtual void onAdClick(){
		}

		public virtual void onAdDismissed(){
		}

		public virtual void onAdReward(){
		}

    }
}
