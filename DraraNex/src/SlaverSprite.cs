/*
 * Steps the tile column every 10 updates, cycling columns 0 to 4 on row 0 and columns 0 to 2 on
 * any other row.
 */
using Sce.PlayStation.Core;
namespace DraraNex
{
	public class SlaverSprite:BaseSprite
	{
		public SlaverSprite ()
		{
		}
		
		/// <summary>
		/// 更新処理
		/// </summary>
		public override void Update()
		{
			mFrame ++;
			if(mFrame>=10){
				mFrame	= 0;
				mCol++;
				if(mRow==0){
					if(mCol>4){
						mCol	= 0;
					}
				}else{
					if(mCol>2){
						mCol	= 0;
					}
				}
			}
			base.Update();
		}
	}
}
