/*
 * Describes a vertex with a four-float position, a two-float texture coordinate and a four-float
 * color. It holds each component's VertexFormat and float count, plus an ArrayList of the three
 * formats in that order. A matching VertexStruct is provided for building vertex arrays.
 */
using System.Collections;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core;

namespace PSM_Pygmy_Lib
{
	/**
	 * Vertex Format for P4T2C4 with float precision for each component.
	 */
	public class Pyg_VertexFormat_PTC_424
	{
	    public VertexFormat mePosFormat;
	    public VertexFormat meTexFormat;
	    public VertexFormat meColorFormat;

	    public int muiPosSize;
	    public int muiTexSize;
	    public int muiColorSize;
	
	    public ArrayList mrgAttributeTypes;


		public Pyg_VertexFormat_PTC_424()
		{
			muiPosSize = 4;
			muiTexSize = 2;
			muiColorSize = 4;

			mePosFormat = VertexFormat.Float4;
			meTexFormat = VertexFormat.Float2;
			meColorFormat = VertexFormat.Float4;
			
			// The list order (position, texcoord, color) is the attribute order the shaders bind.
			mrgAttributeTypes = new ArrayList();
			mrgAttributeTypes.Add(mePosFormat);
			mrgAttributeTypes.Add(meTexFormat);
			mrgAttributeTypes.Add(meColorFormat);
		}

		/// <summary>
		/// Empties and drops the format list when the object is finalized.
		/// </summary>
		~Pyg_VertexFormat_PTC_424()
		{
			if(mrgAttributeTypes != null)
			{
				mrgAttributeTypes.Clear();
				mrgAttributeTypes = null;
			}
		}
		
		
		/// <summary>
		/// The field order matches mrgAttributeTypes, for 4+2+4 = 10 floats per vertex.
		/// </summary>
		public struct VertexStruct
		{
			public Vector4 v4Pos;
			public Vector2 v2Tex;
			public Vector4 v4Col;
			
			public VertexStruct(Vector4 a, Vector2 b, Vector4 c)
			{
				this.v4Pos = a;
				this.v2Tex = b;
				this.v4Col = c;
			}
		};
		
	}
}
