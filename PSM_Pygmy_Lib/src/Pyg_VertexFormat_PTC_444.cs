/*
 * Describes a vertex whose position, texture coordinate and color are each four floats. It holds
 * each component's VertexFormat and float count, an ArrayList of the three formats in that order,
 * and a matching VertexStruct.
 */
using System.Collections;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core;

namespace PSM_Pygmy_Lib
{
	public class Pyg_VertexFormat_PTC_444
	{
	    public VertexFormat mePosFormat;
	    public VertexFormat meTexFormat;
	    public VertexFormat meColorFormat;

	    public int muiPosSize;
	    public int muiTexSize;
	    public int muiColorSize;
	
	    public ArrayList mrgAttributeTypes;


		public Pyg_VertexFormat_PTC_444()
		{
			muiPosSize = 4;
			muiTexSize = 4;
			muiColorSize = 4;

			mePosFormat = VertexFormat.Float4;
			meTexFormat = VertexFormat.Float4;
			meColorFormat = VertexFormat.Float4;
			
			// The list order is position, texcoord, color, the same order as the fields of
			// VertexStruct.
			mrgAttributeTypes = new ArrayList();
			mrgAttributeTypes.Add(mePosFormat);
			mrgAttributeTypes.Add(meTexFormat);
			mrgAttributeTypes.Add(meColorFormat);
		}

		/// <summary>
		/// Empties and drops the format list when the object is finalized.
		/// </summary>
		~Pyg_VertexFormat_PTC_444()
		{
			if(mrgAttributeTypes != null)
			{
				mrgAttributeTypes.Clear();
				mrgAttributeTypes = null;
			}
		}
		
		
		/// <summary>
		/// The field order matches mrgAttributeTypes, for 4+4+4 = 12 floats per vertex.
		/// </summary>
		public struct VertexStruct
		{
			public Vector4 v4Pos;
			public Vector4 v4Tex;
			public Vector4 v4Col;
			
			public VertexStruct(Vector4 a, Vector4 b, Vector4 c)
			{
				this.v4Pos = a;
				this.v4Tex = b;
				this.v4Col = c;
			}
		};
		
	}
}
