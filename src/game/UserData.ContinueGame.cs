/*
 * Restores continue-game state from five saved byte blocks in apdat_.sysSave_.bins: player levels
 * and training points, formation unlocks, tenant levels, supervisor levels, and trade unlocks.
 * Each block is read positionally, entry by entry, in the order of its matching array, so its
 * layout must follow those array lengths. An empty block is skipped and leaves that data
 * untouched. Each stream is closed in a finally block even when a read throws.
 */
using data;
using java.io;
using kairo.unity.util;
using main;

namespace game{
	public partial class UserData{
		
		/// <summary>
		/// Shared source of both the saved blocks and the game data arrays they are written into.
		/// </summary>
		private AppData apdat_;
		
		public void ReflectContinueGameData(){
			// Each player record is lv_ followed by one int per trainingPoint_ entry; with 3
			// training points, each player takes 4 ints from the stream.
			if(apdat_.sysSave_.bins[0].Length > 0){
				ByteArrayInputStream bais = null;
				try{
					bais = new ByteArrayInputStream(apdat_.sysSave_.bins[0]);
					for(int i = 0; i < apdat_.pData_.Length; i++){
						PlayerData ppd = apdat_.pData_[i];
						ppd.lv_ = StreamUtil.ReadInt(bais);
						for(int j = 0; j < ppd.trainingPoint_.Length; j++){
							ppd.trainingPoint_[j] = StreamUtil.ReadInt(bais);
						}
						// SetLv runs only after the training points are read, and it is given the
						// level just loaded.
						ppd.SetLv(ppd.lv_);
					}
				} finally {
					if (bais != null) {
                        bais.Close();
                    }
                    bais = null;
                }
			}
			if( apdat_.sysSave_.bins[1].Length > 0 ){
		    	ByteArrayInputStream bais = null;
		    	try{
		    		bais = new ByteArrayInputStream(apdat_.sysSave_.bins[1]);
		    		for(int i = 0; i < apdat_.formationData_.Length; i++){
			    		FormationData fd        = apdat_.formationData_[i];
								// One boolean per formation; false leaves that formation as it
								// was.
								bool          sw        = StreamUtil.ReadBoolean(bais);
								if( sw ){
									fd.ChangeState( 1 );
									fd.new_ = false;
								}
			    	}
		    	} finally {
                    if (bais != null) {
                        bais.Close();
                    }
                    bais = null;
                }
		    }
		    // 研究所開放状態読み込み
		    if(apdat_.sysSave_.bins[2].Length > 0){
		    	ByteArrayInputStream bais = null;
		    	try{
		    		bais = new ByteArrayInputStream(apdat_.sysSave_.bins[2]);
		    		for(int i=0;i<apdat_.tenantData_.Length;i++){
		    			TenantData td = apdat_.tenantData_[i];
		    			int tenantLv = StreamUtil.ReadInt(bais);
		    			td.SetLv(tenantLv);
		    		}
		    	} finally {
                    if (bais != null) {
                        bais.Close();
                    }
                    bais = null;
                }
		    }
		    // 監視官開放状態読み込み
		    if(apdat_.sysSave_.bins[3].Length > 0){
		    	ByteArrayInputStream bais = null;
		    	try{
		    		bais = new ByteArrayInputStream(apdat_.sysSave_.bins[3]);
		    		for(int i=0;i<apdat_.svisorData_.Length;i++){
		    			SupervisorData sd = apdat_.svisorData_[i];
		    			int svisorLv = StreamUtil.ReadInt(bais);
		    			sd.SetLv(svisorLv);
		    		}
		    	} finally {
                    if (bais != null) {
                        bais.Close();
                    }
                    bais = null;
                }
		    }
		    // 取引開放状態読み込み
		    if(apdat_.sysSave_.bins[4].Length > 0){
		    	ByteArrayInputStream bais = null;
		    	try{
		    		bais = new ByteArrayInputStream(apdat_.sysSave_.bins[4]);
		    		for(int i=0;i<apdat_.tradeData_.Length;i++){
		    			TradeData td = apdat_.tradeData_[i];
		    			bool opened = StreamUtil.ReadBoolean(bais);
		    			if(opened){
		    				// An opened trade moves to state 2 if IsPlayerInMember() is true,
		    				// otherwise to state 1; both branches clear new_.
		    				if( td.IsPlayerInMember() ){
								td.ChangeState( 2 );
								td.new_ = false;
							} else {
								td.ChangeState( 1 );
								td.new_ = false;
							}
		    			}
		    		}
		    	} finally {
                    if (bais != null) {
                        bais.Close();
                    }
                    bais = null;
                }
		    }
		}
		
	}
}
