/*
 * A level loader whose save, load and byte-conversion overrides all throw NotImplementedException.
 * Only its three path properties work, and each returns a fixed string.
 */
using System;
using UnityEngine;

namespace QuameVio.BubbleShooter
{
	public class StubLevelLoader : BaseLevelLoader
	{
		public override void Save(string filename, ILevelData levelData)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// These Try methods throw instead of returning false, so a caller gets an exception rather
		/// than a failed load.
		/// </summary>
		public override bool TryLoadFromDownloadManager(string filename, out ILevelData levelData)
		{
			throw new NotImplementedException();
		}

		public override bool TryLoadFromAbsolutePath(string absolutePath, out ILevelData levelData)
		{
			throw new NotImplementedException();
		}

		public override bool TryToBytes(ILevelData level, out byte[] bytes)
		{
			throw new NotImplementedException();
		}

		public override bool TryLoad(TextAsset levelTextAsset, out ILevelData wheelLevel)
		{
			throw new NotImplementedException();
		}

		public override bool TryLoad(byte[] bytes, out ILevelData wheelLevel)
		{
			throw new NotImplementedException();
		}

		public override string DataPath
		{
			get { return "/BubbleShooter/Resources/LevelData/"; }
		}

		public override string ResourcesPath
		{
			// Unlike DataPath, this path has no leading slash; both end in a slash.
			get { return "LevelData/"; }
		}

		public override string FileExtension
		{
			get { return ".bytes"; }
		}
	}
}
