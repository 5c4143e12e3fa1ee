using System;
using System.Linq;

using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;

namespace PSM_Pygmy_Lib
{
    public class Pyg_QuadBatch_PTC_424 : Pyg_QuadBatch
    {
        /************** BEGIN Class Members ***************/
                                 //Only hard code the vertex format. For now.
        private Pyg_VertexFormat_PTC_424 mpVertexFormat;

                                 //[thread][numVerts]
        private Pyg_VertexFormat_PTC_424.VertexStruct[][] mpVertexData; //avoid "out of bounds" by assuming worse-case

        private Pyg_UniformFormat_M4[] mpUniformFormat; //for now, let's say we have a "next item", so we set it in advance


        /************** BEGIN Class Methods ***************/
        public override void Init(int maxVertices, bool bMultithreaded)
        {
            //Let the base perform memory allocation for its items:
            base.Init(maxVertices, bMultithreaded);
            mpUniformFormat = new Pyg_UniformFormat_M4[Pyg_BatchManager.miThreadDataCount];
            for (int i = 0; i < Pyg_BatchManager.miThreadDataCount; i++)
            {
                mpUniformFormat[i] = new Pyg_UniformFormat_M4();
            }


            /* Reference one of the core vert forms */
            mpVertexFormat = Pyg_Graphics.Common_VertForm_PTC_424;

            mpVertexData = new Pyg_VertexFormat_PTC_424.VertexStruct[Pyg_BatchManager.miThreadDataCount][];
            for (int i = 0; i < Pyg_BatchManager.miThreadDataCount; i++)
            {
                // Four vertices per quad, so a slot holds miMaxVertCount / 4 quads; AddQuad does
                // not check this limit.
                mpVertexData[i] = new Pyg_VertexFormat_PTC_424.VertexStruct[miMaxVertCount];
            }

            //Mark this init as done:
            mbInitFinished = true;
        }

        /* Instance the vertex buffer and set its stream source to the values we need to use, based on ID */
        public override void Create(Pyg_ShaderBase pShader, Texture2D pTex, int texID)
        {
            base.Create(pShader, pTex, texID);

                /* One vertex buffer per thread data slot */
            mpVertexBuffer = new VertexBuffer[Pyg_BatchManager.miThreadDataCount];
            for (int i = 0; i < Pyg_BatchManager.miThreadDataCount; i++)
            {
                // Every slot's buffer shares one index array, built in Init, so Init must run
                // before Create.
                mpVertexBuffer[i] = new VertexBuffer(miMaxVertCount, miIndexCount, mpVertexFormat.mrgAttributeTypes.ToArray(typeof(VertexFormat)) as VertexFormat[]);
                mpVertexBuffer[i].SetIndices(mrgshIndices);
            }
            
        }

        /* Helper functions to copy item's data into verex format */
        private void CopyPositionData(float[] rgData)
        {
            int vsize = 4; //(XYZW)-Known Quantity
            // Each quad takes 4 vertices, so quad 3 starts writing at vertex 12.
            int vbase = miCurrentPrimativeCount[Pyg_BatchManager.miQueueIdx] * vsize;

                                //Quad     // Common for 2D:
            int dsize = mpVertexFormat.muiPosSize; //XYZW		//XY

            for (int vIdx = 0; vIdx < vsize; vIdx++)
            {
                int dIdx = vIdx * dsize;
                int qIdx = vbase + vIdx;

                mpVertexData[Pyg_BatchManager.miQueueIdx][qIdx].v4Pos.X = rgData[dIdx + 0]; //x
                mpVertexData[Pyg_BatchManager.miQueueIdx][qIdx].v4Pos.Y = rgData[dIdx + 1]; //y
                mpVertexData[Pyg_BatchManager.miQueueIdx][qIdx].v4Pos.Z = rgData[dIdx + 2]; //z
                mpVertexData[Pyg_BatchManager.miQueueIdx][qIdx].v4Pos.W = rgData[dIdx + 3]; //w
            }
        }
        private void CopyTexCoordData(float[] rgData)
        {
            int vsize = 4; //should be known quantity from design
            int vbase = miCurrentPrimativeCount[Pyg_BatchManager.miQueueIdx] * vsize;

                                  //Quad     //Common 2D
            int dsize = mpVertexFormat.muiTexSize; //UV        //UV

            for (int vIdx = 0; vIdx < vsize; vIdx++)
            {
                int dIdx = vIdx * dsize;
                int qIdx = vbase + vIdx;

                mpVertexData[Pyg_BatchManager.miQueueIdx][qIdx].v2Tex.X = rgData[dIdx + 0]; //u
                mpVertexData[Pyg_BatchManager.miQueueIdx][qIdx].v2Tex.Y = rgData[dIdx + 1]; //v
            }
        }

        private void CopyColorData(float[] rgData)
        {
            int vsize = 4; //should be known quantity from design
            int vbase = miCurrentPrimativeCount[Pyg_BatchManager.miQueueIdx] * vsize;

                                //Quad     //Common for 2D
            int dsize = mpVertexFormat.muiColorSize; //RGBA    //RGBA

            for (int vIdx = 0; vIdx < vsize; vIdx++)
            {
                int dIdx = vIdx * dsize;
                int qIdx = vbase + vIdx;

                mpVertexData[Pyg_BatchManager.miQueueIdx][qIdx].v4Col.X = rgData[dIdx + 0]; //r
                mpVertexData[Pyg_BatchManager.miQueueIdx][qIdx].v4Col.Y = rgData[dIdx + 1]; //g
                mpVertexData[Pyg_BatchManager.miQueueIdx][qIdx].v4Col.Z = rgData[dIdx + 2]; //b
                mpVertexData[Pyg_BatchManager.miQueueIdx][qIdx].v4Col.W = rgData[dIdx + 3]; //a
            }
        }

        /// <summary>
        /// Expects position, texture coordinate and colour arrays in that order, and writes into
        /// the queue slot, not the draw slot.
        /// </summary>
        public override void AddQuad(params float[][] rgrgVertexData)
        {
            //Copy the values for each of the vertex attribues in one final call:
            //Position:
            CopyPositionData(rgrgVertexData[0]);
            //TexCoord:
            CopyTexCoordData(rgrgVertexData[1]);
            //Color:
            CopyColorData(rgrgVertexData[2]);

            // The count goes up only after all three copies, so the next quad's base offset moves
            // past this one.
            miCurrentPrimativeCount[Pyg_BatchManager.miQueueIdx]++;

        }

        protected override void SetupVertBuffForRender()
        {
            mpVertexBuffer[Pyg_BatchManager.miDrawIdx].SetVertices(
                mpVertexData[Pyg_BatchManager.miDrawIdx]
                );
            Pyg_Graphics.mpInstance.GContext.SetVertexBuffer(
                0,
                mpVertexBuffer[Pyg_BatchManager.miDrawIdx]
                );
        }


        public override void SetUniformData(Pyg_UniformFormat_Base pUF)
        {
            // Only the matrix is taken; the argument must be a Pyg_UniformFormat_M4 or the cast
            // throws.
            mpUniformFormat[Pyg_BatchManager.miDrawIdx].mpm4WVP = ((Pyg_UniformFormat_M4)pUF).mpm4WVP;
        }


            protected override void RenderVerts()
        {            
            mpRefShaderProgram.SetUniformValues(mpUniformFormat[Pyg_BatchManager.miDrawIdx]);
            Pyg_Graphics.mpInstance.GContext.DrawArrays(
                mePrimativeType,
                0,
                miCurrentPrimativeCount[Pyg_BatchManager.miDrawIdx] * 6 //(6 Verts/Quad)
                );

            miCurrentPrimativeCount[Pyg_BatchManager.miDrawIdx] = 0; //Reset at end of render
        }






#region DEBUG
        //debug version of renderverts - prints to console for thread debugging
        protected void RenderVerts_DEBUG()
        {
            mpRefShaderProgram.SetUniformValues(mpUniformFormat[Pyg_BatchManager.miDrawIdx]);
            Console.WriteLine("\t\t\t\t\t\t\t\tGBRend(): DA: " + (miCurrentPrimativeCount[Pyg_BatchManager.miDrawIdx] * 6));
            Pyg_Graphics.mpInstance.GContext.DrawArrays(
                mePrimativeType,
                0,
                miCurrentPrimativeCount[Pyg_BatchManager.miDrawIdx] * 6 //(6 Verts/Quad)
                );

            miCurrentPrimativeCount[Pyg_BatchManager.miDrawIdx] = 0; //Reset at end of render
        }
        protected void SetupVertBuffForRender_DEBUG()
        {
            Console.WriteLine("\t\t\t\t\t\t\t\tGBRend(): SetVerts");
            mpVertexBuffer[Pyg_BatchManager.miDrawIdx].SetVertices(
                mpVertexData[Pyg_BatchManager.miDrawIdx]
                );

            Console.WriteLine("\t\t\t\t\t\t\t\tGBRend(): GC.SVB");
            Pyg_Graphics.mpInstance.GContext.SetVertexBuffer(
                0,
                mpVertexBuffer[Pyg_BatchManager.miDrawIdx]
                );
        }

        public virtual void RenderQuads_DEBUG()
        {
            if (miCurrentPrimativeCount[Pyg_BatchManager.miDrawIdx] <= 0)
                return;

            Console.WriteLine("\t\t\t\t\t\t\tGBRend(): SetVB-START");
            /* Loading the vertex data into the vert buffer DESTROYS the uniformm    */
            /* vertex array binding. So move it  to the top and back out to the bottom.*/
            SetupVertBuffForRender_DEBUG();
            Console.WriteLine("\t\t\t\t\t\t\tGBRend(): SetVB-END");
            
            SetShaderForRender();

            SetShaderModes();
            SetTextureForRender();
            
            Console.WriteLine("\t\t\t\t\t\t\tGBRend(): RendVert");
            RenderVerts_DEBUG();
        }
#endregion

        #region IDisposable Members

        /// <summary>
        /// Declared private and named like the base Dispose, so a call through an IDisposable or
        /// Pyg_BatchBase reference runs only the base version.
        /// </summary>
        private void Dispose()
        {
            //Call base's disposal:
            base.Dispose();

            //Set pointers to null to free memory:
            mpVertexData = null;
            mpVertexFormat = null;
            mpUniformFormat = null;
        }

        #endregion
    }
}
