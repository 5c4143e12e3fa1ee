/*
 * Describes the tile-sprite vertex: position, texture coordinate, color, model position and a data
 * vector, each four floats. It records every component's VertexFormat and float count, an
 * ArrayList of the five formats in that order, and a matching VertexStruct. Pyg_ShaderTileSprite
 * checks these format fields before binding each attribute.
 */
using System.Collections;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core;

namespace PSM_Pygmy_Lib
{
	public class Pyg_VertexFormat_PTC_44444
	{
	    public VertexFormat mePosFormat;
	    public VertexFormat meTexFormat;
	    public VertexFormat meColorFormat;
		public VertexFormat meModelPosFormat;
		public VertexFormat meDataFormat;
		
	    public int muiPosSize;
	    public int muiTexSize;
	    public int muiColorSize;
		public int muiModelPosSize;
		public int muiDataSize;
		
	    public ArrayList mrgAttributeTypes;


		public Pyg_VertexFormat_PTC_44444()
		{
			muiPosSize = 4;
			muiTexSize = 4;
			muiColorSize = 4;
			muiModelPosSize = 4;
			muiDataSize = 4;
			
			mePosFormat = VertexFormat.Float4;
			meTexFormat = VertexFormat.Float4;
			meColorFormat = VertexFormat.Float4;
			meModelPosFormat = VertexFormat.Float4;
			meDataFormat = VertexFormat.Float4;
			
			// The list order matches the attribute name order Pyg_ShaderTileSprite.Create reads
			// from its argument list.
			mrgAttributeTypes = new ArrayList();
			mrgAttributeTypes.Add(mePosFormat);
			mrgAttributeTypes.Add(meTexFormat);
			mrgAttributeTypes.Add(meColorFormat);
			mrgAttributeTypes.Add(meModelPosFormat);
			mrgAttributeTypes.Add(meDataFormat);
		}

		/// <summary>
		/// Empties and drops the format list when the object is finalized.
		/// </summary>
		~Pyg_VertexFormat_PTC_44444()
		{
			if(mrgAttributeTypes != null)
			{
				mrgAttributeTypes.Clear();
				mrgAttributeTypes = null;
			}
		}
		
		
		/// <summary>
		/// Five Vector4 fields in list order give 20 floats per vertex.
		/// </summary>
		public struct VertexStruct
		{
			public Vector4 v4Pos;
			public Vector4 v4Tex;
			public Vector4 v4Col;
			public Vector4 v4Model;
			public Vector4 v4Data;
			
			public VertexStruct(Vector4 a, Vector4 b, Vector4 c, Vector4 d, Vector4 e)
			{
				this.v4Pos = a;
				this.v4Tex = b;
				this.v4Col = c;
				this.v4Model = d;
				this.v4Data = e;
			}
		}
	}
}
