/*
 * Provides a shared base for level loaders that fetch level text assets from Unity's Resources
 * folder and hand them to a subclass for parsing. Subclasses supply the format-specific parts: the
 * byte and TextAsset parsers, saving, download-manager and absolute-path loading, and the
 * ResourcesPath, DataPath and FileExtension properties. The public Load methods wrap the Try
 * methods and turn failure into null. A Resources load flows from TryLoadFromResources through
 * TryLoadFromResourcesPath to the abstract TryLoad(TextAsset).
 */
#region

using System.IO;
using JetBrains.Annotations;
using UnityEngine;

#endregion

namespace QuameVio.BubbleShooter
{
	/// <summary>
	///     <para>The base level loader contains base functions for loading, saving, and serializing level data</para>
	///     <para>
	///         The base level loader works with the Resources folder to load level text assets at runtime.<br />
	///     </para>
	/// </summary>
	public abstract class BaseLevelLoader : ILevelLoader
	{
		/// <summary>
		/// Returns null whenever the subclass's TryLoadFromDownloadManager reports failure.
		/// </summary>
		public ILevelData LoadFromDownloadManager(string filename)
		{
			ILevelData level;
			if (TryLoadFromDownloadManager(filename, out level))
				return level;
			return null;
		}

		/// <summary>
		/// Returns null when the asset is missing or fails to parse.
		/// </summary>
		public ILevelData LoadFromResources(string filename)
		{
			ILevelData level;
			if (TryLoadFromResources(filename, out level))
				return level;
			return null;
		}

		/// <summary>
		/// Joins ResourcesPath and filename by plain string concatenation with no separator added.
		/// Any slash between them must already be part of one of the two strings.
		/// </summary>
		public virtual bool TryLoadFromResources(string filename, out ILevelData levelData)
		{
			return TryLoadFromResourcesPath(ResourcesPath + filename, out levelData);
		}

		/// <summary>
		///     Loads a level from underneath the current Resources folder.
		/// </summary>
		/// <param name="resourcesPath"></param>
		/// <param name="levelData"></param>
		/// <returns></returns>
		public bool TryLoadFromResourcesPath(string resourcesPath, out ILevelData levelData)
		{
			LogIt.Log(this, $"TryLoadFromResourcesPath({resourcesPath}, out ILevelData levelData)");

			// Null or empty input fails at once, before any Resources lookup.
			if (string.IsNullOrEmpty(resourcesPath))
			{
				levelData = null;
				return false;
			}

			// Resources.Load takes paths without an extension, so a trailing .txt or .bytes is cut
			// at the last dot. For example, "Levels/L1.bytes" becomes "Levels/L1". Any other
			// extension is passed through unchanged.
			var fileWithoutExtension = resourcesPath;
			if (fileWithoutExtension.EndsWith(".txt") || fileWithoutExtension.EndsWith(".bytes"))
			{
				fileWithoutExtension = fileWithoutExtension.Substring(0, fileWithoutExtension.LastIndexOf('.'));
			}

			// parentDirectory is only used in the log line below.
			var parentDirectory = Path.GetDirectoryName(resourcesPath);

			LogIt.Log(this, $"TryLoadFromResourcesPath({resourcesPath}, out ILevelData) " +
			                $"has parentDirectory {parentDirectory} and fileWithoutExtension {fileWithoutExtension}");

			// Resources.Load returns null when no TextAsset exists at that path. That case is
			// logged as an error and reported as failure.
			var levelTextAsset = Resources.Load<TextAsset>(fileWithoutExtension);
			if (levelTextAsset == null)
			{
				LogIt.Error(this, $"null levelTextAsset from {fileWithoutExtension}");
				levelData = null;
				return false;
			}

			// Parsing is left to the subclass, and its result and output become this method's
			// result.
			return TryLoad(levelTextAsset, out levelData);
		}

		/// <summary>
		/// Swaps a trailing .txt or .bytes for FileExtension, or appends FileExtension when the
		/// name has neither. For example, "L1.txt" becomes "L1" plus FileExtension. A name like
		/// "L1.json" keeps ".json" and gets FileExtension added after it. Null or empty input
		/// yields FileExtension alone.
		/// </summary>
		[PublicAPI]
		public string CorrectFileExtension(string filename)
		{
			if (string.IsNullOrEmpty(filename))
				return FileExtension;

			if (filename.EndsWith(".txt") || filename.EndsWith(".bytes"))
			{
				filename = filename.Substring(0, filename.LastIndexOf('.'));
			}

			filename += FileExtension;
			return filename;
		}

		/// <summary>
		/// Format-specific operations each subclass implements. The Try methods report success
		/// through their return value and output the result through the out parameter.
		/// </summary>
		public abstract void Save(string filename, ILevelData levelData);
		public abstract bool TryLoadFromDownloadManager(string filename, out ILevelData levelData);
		public abstract bool TryLoadFromAbsolutePath(string absolutePath, out ILevelData levelData);
		public abstract bool TryToBytes(ILevelData level, out byte[] bytes);
		public abstract bool TryLoad(TextAsset levelTextAsset, out ILevelData wheelLevel);
		public abstract bool TryLoad(byte[] bytes, out ILevelData wheelLevel);

		public abstract string DataPath { get; }
		public abstract string ResourcesPath { get; }
		public abstract string FileExtension { get; }
	}
}
