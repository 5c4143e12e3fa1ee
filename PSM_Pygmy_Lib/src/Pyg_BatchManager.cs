/*
 * Keeps a list of live batches and a queue of batches waiting to be disposed, each guarded by its
 * own lock so that batches can be added or queued from other threads. RemoveBatch only queues a
 * batch that is in the live list. CleanUp later disposes every queued batch and drops it from both
 * lists, printing a warning when one still has primitives counted. Two static indices alternate
 * between 0 and 1 to pick which data buffer batches draw from and which they queue into.
 */
using System;
using System.Collections.Generic;

namespace PSM_Pygmy_Lib
{
	public class Pyg_BatchManager : IDisposable
	{
		/// <summary>
		/// Static, so every manager shares them; each Switch call toggles 0, 1, 0.
		/// </summary>
		public	static	int	miDrawIdx			= 0;
		public	static	int	miQueueIdx			= 0;
		/// <summary>
		/// Number of per-batch data buffers that CleanUp checks for pending primitives, read from
		/// the config when the class is first used.
		/// </summary>
		public	static	int miThreadDataCount	= Pyg_ConfigLib.miNumDataBuffers;

		private			Object				mpoBatchMgrMutex_MainList;
		private			Object				mpoBatchMgrMutex_DestroyList;

		public 		List< Pyg_BatchBase >	mpBatchList;
		public 		List< Pyg_BatchBase > 	mpBatchDestroyList;

		public	Pyg_BatchManager()
		{
			mpBatchList = new List< Pyg_BatchBase >();
			mpBatchDestroyList = new List< Pyg_BatchBase >();

			mpoBatchMgrMutex_MainList = new Object();
			mpoBatchMgrMutex_DestroyList = new Object();
		}

		public void Init()
		{
		}

		public	void		ResetBatchQueueAndDrawData()
		{
			miDrawIdx		= 0;
			miQueueIdx		= 0;
		}

		public	void		SwitchAllDrawData()
		{
			miDrawIdx++;
			if ( miDrawIdx >= 2 ) miDrawIdx = 0;
		}

		public	void		SwitchAllQueueData()
		{
			miQueueIdx++;
			if ( miQueueIdx >= 2 ) miQueueIdx = 0;
		}

		public void Add( Pyg_BatchBase pBatch )
		{
			lock ( mpoBatchMgrMutex_MainList )
			{
				mpBatchList.Add( pBatch );
			}
		}

		public void RemoveBatch( Pyg_BatchBase pBatch )
		{
			bool bRemove = false;
			// Membership is checked under the main-list lock, which is released before the
			// destroy-list lock is taken; no method here holds both at once.
			lock ( mpoBatchMgrMutex_MainList ) bRemove = mpBatchList.Contains( pBatch );
			
			if ( bRemove )
			{
				lock ( mpoBatchMgrMutex_DestroyList )
				{
					mpBatchDestroyList.Add( pBatch );
				}
			}
		}

		public	void	CleanUp()
		{
			List< Pyg_BatchBase > pRemove = new List< Pyg_BatchBase >();

			lock ( mpoBatchMgrMutex_DestroyList )
			foreach ( Pyg_BatchBase pBatch in mpBatchDestroyList )
			{
				bool bPrimsLeftToRender = false;
				// A batch counts as pending if any of its buffers still has primitives.
				for ( int j = 0; j < miThreadDataCount; j++ )
				{
					if ( pBatch.miCurrentPrimativeCount[j] != 0 )
						bPrimsLeftToRender = true;
				}
				if ( !bPrimsLeftToRender )
				{
					pRemove.Add( pBatch );
				}
				else
				{
					// The Destroy List has a batch with un-rendered primatives
					// This is bad, but usually results in the appearance of
					// deleting the batch once a new one, or a comletly different scene
					// is rendered to the screen, at least once

					// Either take the hit of visiting all Data buffers, or make sure this
					// never happens

					// Output messages to the output window

					String str = "WARNING: Disposing of Batch with un-rendered primatives! Count: ";
					for ( int j = 0; j < miThreadDataCount; j++ )
						str += " " + pBatch.miCurrentPrimativeCount[j];

					if ( Pyg_Debug.mbDebug_BatchText ) Console.WriteLine( str );
					
					// The batch is removed and disposed anyway; the warning is printed only when
					// the debug flag is on.
					pRemove.Add( pBatch );
				}
			}

			// Removal runs after the enumeration above, because removing from a List during its
			// foreach throws InvalidOperationException.
			lock ( mpoBatchMgrMutex_DestroyList )
			foreach ( Pyg_BatchBase pBatch in pRemove )
			{
				mpBatchDestroyList.Remove( pBatch );
			}

			foreach ( Pyg_BatchBase pBatch in pRemove )
			{
				lock ( mpoBatchMgrMutex_MainList ) mpBatchList.Remove( pBatch );
				// Each batch is disposed after the main-list lock is released.
				pBatch.Dispose();
			}

			pRemove.Clear();
		}

		public void Dispose()
		{
			// Disposes the batches in both lists and nulls the lists; after this,
			// FlushAllUpdateAndRender does nothing.
			if ( mpBatchList != null )
			{
				foreach ( Pyg_BatchBase pBatch  in mpBatchList )
				{
					pBatch.Dispose();
				}
				mpBatchList.Clear();
				mpBatchList = null;
			}

			if	( mpBatchDestroyList != null )
			{
				foreach ( Pyg_BatchBase pBatch  in mpBatchDestroyList )
				{
					pBatch.Dispose();
				}
				mpBatchDestroyList.Clear();
				mpBatchDestroyList = null;
			}
		}

		public	void		FlushAllUpdateAndRender()
		{
			// Batches queued for removal but not yet cleaned up are still flushed here, because
			// they stay in the live list until CleanUp.
			if ( mpBatchList != null )
			{
				foreach ( Pyg_BatchBase pBatch  in mpBatchList )
				{
					pBatch.FlushUpdateAndRender();
				}
			}
		}

	}
}
