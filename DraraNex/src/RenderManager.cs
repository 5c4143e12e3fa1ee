/*
 * Holds one static texture list shared by all users, empty at start.
 */
using Sce.PlayStation.Core.Graphics;
using System.Collections.Generic;

namespace DraraNex
{
	public class RenderManager
	{
		private static List<Texture2D> mTextures = new List<Texture2D>();
	}
}
