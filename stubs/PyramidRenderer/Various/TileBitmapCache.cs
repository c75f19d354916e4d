// Stand-in for the PyramidRenderer library, which cannot be had here: a plain tile renderer that keeps real pixels on disk.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;

namespace PyramidRenderer.Various
{
    /// <summary>
    /// Keeps loaded tiles, by file path, up to its capacity; the oldest make room for new ones.
    /// </summary>
    public class TileBitmapCache
    {
        public const long DefaultCapacityBytes = 32L * 1024 * 1024;
        private readonly int _tileBytes;
        private readonly long _capacityTiles;
        private readonly Dictionary<string, byte[]> _tiles = new Dictionary<string, byte[]>();
        private readonly Stack<byte[]> _freeTiles = new Stack<byte[]>();

        public TileBitmapCache(int width, int height, PixelFormat format, long capacityBytes = DefaultCapacityBytes)
        {
            _tileBytes = width * height * Image.GetPixelFormatSize(format) / 8;
            _capacityTiles = Math.Max(1, capacityBytes / _tileBytes);
        }

        /// <summary>
        /// Allocates the memory for the whole capacity now.
        /// </summary>
        public void AllocateFullCapacity()
        {
            lock (_tiles)
            {
                while (_freeTiles.Count + _tiles.Count < _capacityTiles)
                {
                    _freeTiles.Push(new byte[_tileBytes]);
                }
            }
        }

        /// <summary>
        /// A copy of the tile's pixels, or null when it isn't kept.
        /// </summary>
        public byte[] Get(string path)
        {
            lock (_tiles)
            {
                return _tiles.TryGetValue(path, out byte[] tile) ? (byte[])tile.Clone() : null;
            }
        }

        public void Put(string path, byte[] pixels)
        {
            lock (_tiles)
            {
                if (!_tiles.TryGetValue(path, out byte[] tile))
                {
                    if (_tiles.Count >= _capacityTiles)
                    {
                        Remove(_tiles.Keys.First());
                    }
                    tile = _freeTiles.Count > 0 ? _freeTiles.Pop() : new byte[_tileBytes];
                    _tiles.Add(path, tile);
                }
                Buffer.BlockCopy(pixels, 0, tile, 0, _tileBytes);
            }
        }

        /// <summary>
        /// Drops the tiles whose paths begin with pathPrefix.
        /// </summary>
        public void Remove(string pathPrefix)
        {
            lock (_tiles)
            {
                foreach (string path in _tiles.Keys.Where(p => p.StartsWith(pathPrefix)).ToList())
                {
                    _freeTiles.Push(_tiles[path]);
                    _tiles.Remove(path);
                }
            }
        }

        public void Clear()
        {
            Remove("");
        }
    }
}
