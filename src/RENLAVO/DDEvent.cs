using System.Collections.Generic;

namespace RENLAVO
{
    /// <summary>
    /// The game's event bus. Listeners are registered with the object that owns them; once that
    /// owner is destroyed its listeners are dropped and never called again.
    /// </summary>
    public class DDEvent
    {
        /// <summary>
        /// One registered callback and the object it belongs to.
        /// </summary>
        private class Listener
        {
            public UnityEngine.Object mOwner;
            public GameEventType mType;
            public DDEventCallback mCallback;
        }

        /// <summary>
        /// Holds every listener. The host may assign a new instance to forget them all between runs.
        /// </summary>
        public static DDEvent sInstance = new DDEvent();

        private readonly List<Listener> mListeners = new List<Listener>();

        /// <summary>
        /// Registers aCallback for aType on behalf of aOwner. The same owner, type and callback are
        /// registered only once.
        /// </summary>
        public static void AddListener(UnityEngine.Object aOwner, GameEventType aType, DDEventCallback aCallback)
        {
            if (aCallback == null)
            {
                return;
            }
            List<Listener> list = sInstance.mListeners;
            list.RemoveAll(l => l.mOwner == null);
            for (int i = 0; i < list.Count; i++)
            {
                if (ReferenceEquals(list[i].mOwner, aOwner) && list[i].mType == aType && list[i].mCallback == aCallback)
                {
                    return;
                }
            }
            list.Add(new Listener { mOwner = aOwner, mType = aType, mCallback = aCallback });
        }

        /// <summary>
        /// Calls every live listener of aType with aData, in registration order. Listeners whose
        /// owner was destroyed are removed instead of called.
        /// </summary>
        public static void SendEvent(GameEventType aType, object aData)
        {
            List<Listener> list = sInstance.mListeners;
            list.RemoveAll(l => l.mOwner == null);
            // A snapshot, so that callbacks may add listeners or destroy owners while the event runs.
            Listener[] snapshot = list.ToArray();
            for (int i = 0; i < snapshot.Length; i++)
            {
                Listener l = snapshot[i];
                if (l.mType != aType || l.mOwner == null)
                {
                    continue;
                }
                l.mCallback(aData);
            }
        }
    }
}
