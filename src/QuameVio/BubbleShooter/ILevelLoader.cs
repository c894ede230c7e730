/*
 * Declares saving and loading of ILevelData. Save takes a filename. The Try loaders read from a
 * download manager, from Resources, from an absolute or Resources path, from a TextAsset or from
 * raw bytes, and TryToBytes serializes. Each Try method returns a bool and hands its result
 * through an out parameter. DataPath, ResourcesPath and FileExtension expose the locations and the
 * file extension.
 */
using UnityEngine;
using System;
using JetBrains.Annotations;

namespace QuameVio.BubbleShooter
{
    [JetBrains.Annotations.PublicAPI]
    public interface ILevelLoader
    {
        [PublicAPI]
        void Save(string filename, ILevelData levelData);

        [PublicAPI]
        bool TryLoadFromDownloadManager(string filename, out ILevelData levelData);

        [PublicAPI]
        bool TryLoadFromResources(string filename, out ILevelData levelData);

        [PublicAPI]
        bool TryLoadFromAbsolutePath(string absolutePath, out ILevelData levelData);

        [PublicAPI]
        bool TryLoadFromResourcesPath(string resourcesPath, out ILevelData levelData);

        [PublicAPI]
        bool TryToBytes(ILevelData levelData, out byte[] bytes);

        [PublicAPI]
        bool TryLoad(TextAsset levelTextAsset, out ILevelData levelData);

        [PublicAPI]
        bool TryLoad(byte[] bytes, out ILevelData levelData);

        [PublicAPI]
        string DataPath { get; }

        [PublicAPI]
        string ResourcesPath { get; }

        [PublicAPI]
        string FileExtension { get; }

        /// <summary>
        /// Marked Obsolete, so callers get a build warning that names the Try replacement.
        /// </summary>
        [Obsolete("Use TryLoadFromDownloadManager instead.")]
        [PublicAPI]
        ILevelData LoadFromDownloadManager(string filename);

        [Obsolete("Please use TryLoadFromResources instead.")]
        [PublicAPI]
        ILevelData LoadFromResources(string filename);
    }
}
