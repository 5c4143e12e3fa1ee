/*
 * Scene base class that creates an orthographic camera and pushes the view and projection matrices
 * into the shared graphics instance. InitCamera must run before InitMatrices, because InitMatrices
 * reads mpCamera to build the projection.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Input;

namespace DraraNex
{
	public abstract class CElravoSceneBase : PSM_Pygmy_Lib.Pyg_Scene
	{
		protected const int STEP_RUNNING = STATE_RUNNING;

		protected abstract void UnloadTextures();
		
		protected void InitCamera()
		{
			//创建出一个正交投影相机
			mpCamera = new PSM_Pygmy_Lib.Pyg_OrthoCamera();
		}
		protected void InitMatrices()
		{
			// Eye and target differ only in Z, so the camera looks straight along +Z from the
			// screen height; up is -Y.
			var cameraEye = new Vector3(0.0f,  (float)PSM_Pygmy_Lib.Pyg_Graphics.mpInstance.GContext.Screen.Height, 0.0f);//视点
			var cameraTarget = new Vector3(0.0f,  (float)PSM_Pygmy_Lib.Pyg_Graphics.mpInstance.GContext.Screen.Height, 1.0f);//看的方向
			var cameraUp = new Vector3(0.0f, -1.0f, 0.0f);//相机的上方朝向

		    //指定相机位置
		    var cameraMatrix = Matrix4.LookAt(cameraEye, cameraTarget, cameraUp);
		    PSM_Pygmy_Lib.Pyg_Graphics.mpInstance.SetViewMatrix(ref cameraMatrix);
		    
		   //指定投影矩阵
		    var proj = new Matrix4();
		    mpCamera.CalcOrthoPerspective(ref proj);
		    	
			//将投影矩阵传给图形设备
			PSM_Pygmy_Lib.Pyg_Graphics.mpInstance.SetProjectionMatrix(ref proj);		    
		}	
	
	}
}
