/*
 * Restores carried-over progress from the byte arrays in apdat_.sysSave_.bins, in five sections at
 * indices 0 to 4: player levels and training points, formation flags, tenant levels, supervisor
 * levels and trade flags. Each section is decoded from its own stream into the matching apdat_
 * array in index order, so the saved layout must follow those arrays' order and lengths.
 */
using main;
using data;

using java.io;


namespace game
{
	public partial class UserData
	{
		/*

			ゲーム引き継ぎ分データリフレクト

		*/
		public void ReflectContinueGameData()
		{
			// An empty array skips only its own section, leaving those objects unchanged; the
			// other sections are still read.
			if(apdat_.sysSave_.bins[0].Length > 0)
			{
				ByteArrayInputStream bais = null;
				try
				{
					bais = new ByteArrayInputStream(apdat_.sysSave_.bins[0]);

					//訓練レベル----------------//
					for(int i = 0 ; i < apdat_.pData_.Length ; ++i)
					{
						PlayerData		pdat  = apdat_.pData_[i];

						// Each player record is one int level followed by one int per
						// trainingPoint_ slot; SetLv runs only after all points of that player are
						// read.
						pdat.lv_			= bririlin.unity.util.StreamUtil.ReadInt(bais);
						for(int j = 0 ; j < pdat.trainingPoint_.Length ; ++j)
						{
							pdat.trainingPoint_[j] = bririlin.unity.util.StreamUtil.ReadInt(bais);
						}

						//訓練効果のセット
						pdat.SetLv(pdat.lv_);
					}
				}
				finally
				{
					// The finally block closes the stream even when a read throws, and the
					// exception still leaves the method, so later sections are not applied.
					if(bais != null)
					{
						bais.Close();
					}
				}
			}


			if(apdat_.sysSave_.bins[1].Length > 0)
			{
				ByteArrayInputStream bais = null;
				try
				{
					bais = new ByteArrayInputStream(apdat_.sysSave_.bins[1]);

					//新規救助隊----------------//
					for(int i = 0 ; i < apdat_.formationData_.Length ; i++)
					{
						FormationData	fdat  = apdat_.formationData_[i];
						// One boolean per formation; false leaves that formation's state
						// untouched.
						bool			isNew = bririlin.unity.util.StreamUtil.ReadBoolean(bais);

						//解放状況セット
						if(isNew)
						{
							fdat.ChangeState(1);
							fdat.new_		= false;
						}
						
					}
				}
				finally
				{
					if(bais != null)
					{
						bais.Close();
					}
				}
			}


			if(apdat_.sysSave_.bins[2].Length > 0)
			{
				ByteArrayInputStream bais = null;
				try
				{
					bais = new ByteArrayInputStream(apdat_.sysSave_.bins[2]);

					//オフィスレベル----------------//
					for(int i = 0 ; i < apdat_.tenantData_.Length ; i++)
					{
						TenantData		tdat			= apdat_.tenantData_[i];
						// One int level per tenant, read in tenantData_ order.
						int				lv				= bririlin.unity.util.StreamUtil.ReadInt(bais);

						//オフィスレベルセット
						tdat.SetLv(lv);
					}
				}
				finally
				{
					if(bais != null)
					{
						bais.Close();
					}
				}
			}


			if(apdat_.sysSave_.bins[3].Length > 0)
			{
				ByteArrayInputStream bais = null;
				try
				{
					bais = new ByteArrayInputStream(apdat_.sysSave_.bins[3]);

					//探索クルーレベル----------------//
					for(int i = 0 ; i < apdat_.svisorData_.Length ; i++)
					{
						SupervisorData	sdat	= apdat_.svisorData_[i];
						int				lv		= bririlin.unity.util.StreamUtil.ReadInt(bais);

						//クルーレベルセット
						sdat.SetLv(lv);
					}
				}
				finally
				{
					if(bais != null)
					{
						bais.Close();
					}
				}
			}


			if(apdat_.sysSave_.bins[4].Length > 0)
			{
				ByteArrayInputStream bais = null;
				try
				{
					bais = new ByteArrayInputStream(apdat_.sysSave_.bins[4]);

					//新規トレード----------------//
					for(int i = 0 ; i < apdat_.tradeData_.Length ; i++)
					{
						TradeData	tdat  = apdat_.tradeData_[i];
						bool		isNew = bririlin.unity.util.StreamUtil.ReadBoolean(bais);

						//開示状況セット
						if(isNew)
						{
							// A flagged trade goes to state 2 when IsPlayerInMember is true,
							// otherwise to state 1; both paths clear new_.
							if(tdat.IsPlayerInMember())
							{
								tdat.ChangeState(2);
								tdat.new_		= false;
							}else{
								tdat.ChangeState(1);
								tdat.new_		= false;
							}
						}
						
					}
				}
				finally
				{
					if(bais != null)
					{
						bais.Close();
					}
				}
			}
		}
		
	}


}
