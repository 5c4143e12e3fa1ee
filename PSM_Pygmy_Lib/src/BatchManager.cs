using System;
using System.Linq;

using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;

namespace PSM_Pygmy_Lib
{
    #region Class - BatchException
    public class BatchException : Exception
    {
        public BatchException() : base() { }
        public BatchException(string message) : base(message) { }
    }
    #endregion


    /* Abstract base class for batching system. This is the minimum functional items that are needed for a batching system */
    public abstract class Pyg_BatchBase : IDisposable
    {
         /************** BEGIN Class Constants ***************/
        public const int MAX_VERTICES = 8000;
        /// <summary>
        /// Per-thread vertex limit; MAX_VERTICES is the cap for the whole batch.
        /// </summary>
        public const int MAX_VERTICES_PIP = 800; //(1 - 1 / 1 = 1)   (x - y / z = w) ->  (Batch - Thread / Thread = Div)
     
        /************** BEGIN Class Members ***************/
        protected VertexBuffer[] mpVertexBuffer;
        protected Pyg_ShaderBase mpRefShaderProgram; //This is a refererence to an externally managed memory space. It shoud not be deleted by this class.
        protected Texture2D mpRefTexture; //"" 
        protected int miTexID;
        protected ushort[] mrgshIndices;
        protected int miMaxVertCount; //Needed when setting up the verticies
        /// <summary>
        /// Indexed by thread data slot; one queue slot fills while another slot is being drawn.
        /// </summary>
        public int[] miCurrentPrimativeCount; //number of primitives in batch (would be Verticies/(PrimitiveType-relative vertecy count))
        protected DrawMode mePrimativeType;

        protected bool mbMultiThreadEnabled = false; //Has MT been chosen at init()
        protected bool mbInitFinished = false; //Let's us know if we've already called init before build

        /************** BEGIN Class Constructor Methods ***************/
        public Pyg_BatchBase()
        {
            mePrimativeType = DrawMode.Triangles; //will usually be set explicitly from derived type
            miMaxVertCount = 0;
            // One counter for each thread data slot, sized from the manager, which must be set up
            // first.
            miCurrentPrimativeCount = new int[Pyg_BatchManager.miThreadDataCount];
        }

        /************** BEGIN Class Properties ***************/
        public bool MultiThreadEnabled
        {
            get { return mbMultiThreadEnabled; }
        }

        public int TextureWidth 
        {
            get
            {
                return mpRefTexture.Width;
            }
        }
        public int TextureHeight
        {
            get
            {
                return mpRefTexture.Height;
            }
        }

        /************** BEGIN Class Methods ***************/
        
        public abstract void Init(int maxVertices, bool bMultiThreaded);
        public abstract void Create(Pyg_ShaderBase pShader, Texture2D pTex, int texID);

        public virtual void FlushUpdateAndRender()
        {
            for (int i = 0; i < Pyg_BatchManager.miThreadDataCount; i++)
            {
                miCurrentPrimativeCount[i] = 0;
            }
        }


        protected abstract void SetupVertBuffForRender();
        protected void SetShaderForRender()
        {
            mpRefShaderProgram.SetAsActiveShader();
        }
        protected void SetShaderModes()
        {
            mpRefShaderProgram.SetFlags();
        }
        protected void SetTextureForRender()
        {
            mpRefShaderProgram.SetTexture(mpRefTexture);
        }
        public virtual void RenderQuads()
        {
            // An empty slot skips all GPU state changes and draws nothing.
            if (miCurrentPrimativeCount[Pyg_BatchManager.miDrawIdx] <= 0)
                return;

            /* Loading the vertex data into the vert buffer DESTROYS the uniformm    */
            /* vertex array binding. So move it  to the top and back out to the bottom.*/
            SetupVertBuffForRender();

            SetShaderForRender();

            SetShaderModes();
            SetTextureForRender();
            RenderVerts();
        }
        public abstract void SetUniformData(Pyg_UniformFormat_Base pUF);

        protected virtual void RenderVerts()
        {
            Pyg_UniformFormat_Base pUF = new Pyg_UniformFormat_M4();
            
            mpRefShaderProgram.SetUniformValues(pUF);
            Pyg_Graphics.mpInstance.GContext.DrawArrays(
                 mePrimativeType,
                 0,
                 miCurrentPrimativeCount[Pyg_BatchManager.miDrawIdx] * 3 //(3 Verts/Prim)
                 );

            // Clearing the draw slot here lets that slot be filled again next frame.
            miCurrentPrimativeCount[Pyg_BatchManager.miDrawIdx] = 0; //Reset at end of render
        }

        #region IDisposable Members

        public void Dispose()
        {
            if (mpVertexBuffer != null)
            {
                for (int i = 0; i < Pyg_BatchManager.miThreadDataCount; i++)
                {
                    if (mpVertexBuffer[i] != null)
                    {
                        mpVertexBuffer[i].Dispose();
                        mpVertexBuffer[i] = null; //This should allow the GC to come and delete this data storage
                    }
                }
            }
            mpRefShaderProgram = null;
            // The texture is released through the texture manager by its ID, not disposed here,
            // since the batch does not own it; a null texture throws.
            if (mpRefTexture != null)
                Pyg_Graphics.mpInstance.mpTextureMgr.Release(miTexID);
            else
                throw new BatchException("Trying to dispose of null-ref texture!");
        }

        #endregion

    }




    /* Abstract class for Quad Batches */
    public abstract class Pyg_QuadBatch : Pyg_BatchBase
    {
        /************** BEGIN Class Members (Protected) ***************/
        protected int miIndexCount = 0; //Number of indices


        /************** BEGIN Class Constructor Methods ***************/

        public Pyg_QuadBatch() : base()
        {}


        /************** BEGIN Class Methods ***************/

        public override void Init(int maxVertices, bool bMultiThreaded)
        {
 	        //See if MT has been called for:
            if (bMultiThreaded)
            {
                mbMultiThreadEnabled = true;
            }

            /* Set null pointers to null, clear out values */
            mpRefShaderProgram = null;
            mpRefTexture = null;
            // Requests above MAX_VERTICES are capped silently.
            if (maxVertices > Pyg_BatchBase.MAX_VERTICES)
            {
                miMaxVertCount = Pyg_BatchBase.MAX_VERTICES;
            }
            else
            {
                miMaxVertCount = maxVertices;
            }

            /* Initialize Index Vector */
            //Determine number of quads in buffer from requested max vertices:
            int numQuads = miMaxVertCount / 4;
            //Max allowed indices:
            miIndexCount = numQuads * 6;
            mrgshIndices = new ushort[miIndexCount];

            //Set index-buffer to correct values:
            int VertsPerQuad = 4;
            int IndsPerQuad = 6;
            // Each quad of vertices 0..3 becomes triangles (0,1,3) and (1,2,3), sharing the 1–3
            // diagonal.
            for (int qIdx = 0; qIdx < numQuads; qIdx++)
            {
                //Triangle 1:
                mrgshIndices[IndsPerQuad * qIdx + 0] = (ushort)(VertsPerQuad * qIdx + 0);
                mrgshIndices[IndsPerQuad * qIdx + 1] = (ushort)(VertsPerQuad * qIdx + 1);
                mrgshIndices[IndsPerQuad * qIdx + 2] = (ushort)(VertsPerQuad * qIdx + 3);

                //Triangle 2:
                mrgshIndices[IndsPerQuad * qIdx + 3] = (ushort)(VertsPerQuad * qIdx + 1);
                mrgshIndices[IndsPerQuad * qIdx + 4] = (ushort)(VertsPerQuad * qIdx + 2);
                mrgshIndices[IndsPerQuad * qIdx + 5] = (ushort)(VertsPerQuad * qIdx + 3);
            }
        }

        public override void Create(Pyg_ShaderBase pShader, Texture2D pTex, int texID)
        {
            //Ensure the init() function has been called:
            if (!mbInitFinished)
                throw new BatchException("You must call Init() before Create()!");

           /* Create necessary class-level items */
            mpRefShaderProgram = pShader;
            mpRefTexture = pTex;
            // The texture ID is kept so Dispose can release it through the texture manager.
            miTexID = texID; //Don't increment the ref-count in creation -> Let Add() do that
        }

        /* Singular function to add a quad, including its tex co-ords and color */
        public abstract void AddQuad(params float[][] rgrgVertexData);
    }
}
