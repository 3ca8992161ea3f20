// Stand-in for Microsoft.Xna.Framework.Storage, which MonoGame 3.8 lacks: a storage device is the
// user's data folder, and each container is a folder in it.
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Microsoft.Xna.Framework.Storage
{
    public sealed class StorageDevice
    {
        readonly string root;

        StorageDevice(string root)
        {
            this.root = root;
        }

        /// <summary>
        /// Finishes at once with the data folder of this user, and calls the callback on a worker
        /// thread, as XNA calls it when the selector closes.
        /// </summary>
        public static IAsyncResult BeginShowSelector(PlayerIndex player, AsyncCallback callback, object state)
        {
            string root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData,
                Environment.SpecialFolderOption.Create), "Meteor");
            return StorageResult.Start(new StorageDevice(root), callback, state);
        }

        public static StorageDevice EndShowSelector(IAsyncResult result)
        {
            return (StorageDevice)((StorageResult)result).Value;
        }

        public IAsyncResult BeginOpenContainer(string displayName, AsyncCallback callback, object state)
        {
            string folder = Path.Combine(root, displayName);
            Directory.CreateDirectory(folder);
            return StorageResult.Start(new StorageContainer(folder), callback, state);
        }

        public StorageContainer EndOpenContainer(IAsyncResult result)
        {
            return (StorageContainer)((StorageResult)result).Value;
        }
    }

    public sealed class StorageContainer : IDisposable
    {
        readonly string folder;

        internal StorageContainer(string folder)
        {
            this.folder = folder;
        }

        public bool FileExists(string file)
        {
            return File.Exists(Path.Combine(folder, file));
        }

        public Stream OpenFile(string file, FileMode fileMode)
        {
            return File.Open(Path.Combine(folder, file), fileMode);
        }

        /// <summary>
        /// Does nothing in this stub, and OpenFile writes straight to disk, whereas XNA commits a
        /// container's changes when it is disposed.
        /// </summary>
        public void Dispose()
        {
        }
    }

    sealed class StorageResult : IAsyncResult
    {
        readonly ManualResetEvent done = new ManualResetEvent(true);

        public object Value { get; private set; }
        public object AsyncState { get; private set; }
        public WaitHandle AsyncWaitHandle { get { return done; } }
        public bool CompletedSynchronously { get { return false; } }
        public bool IsCompleted { get { return true; } }

        public static StorageResult Start(object value, AsyncCallback callback, object state)
        {
            StorageResult result = new StorageResult { Value = value, AsyncState = state };
            if (callback != null)
            {
                Task.Run(() => callback(result));
            }
            return result;
        }
    }
}
