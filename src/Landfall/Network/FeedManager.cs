using System.Collections.Generic;
using UnityEngine;

namespace Landfall.Network
{
    /// <summary>
    /// Class containing data for feed messages
    /// </summary>
    public class FeedMessage
    {
        public string Message
        {
            get;
            private set;
        } 

        public float Life
        {
            get;
            private set;
        }

        /// <summary>
        /// The constructor ignores msgBody, so Message stays null and Life starts at 0.
        /// </summary>
        public FeedMessage(string msgBody)
        {
            
        }

        /// <summary>
        /// Will tick life of the message
        /// </summary>
        public void Tick(float tick)
        {
            // Life counts down by elapsed seconds.
            Life -= tick;
        }
    }

    /// <summary>
    /// Manager for spawned feedmessages.
    /// </summary>
    public class FeedManager : MonoBehaviour
    {
        [SerializeField]
        Transform m_FeedGrid;

        const float FEED_MSG_LIFE = 5f;

        List<FeedMessage> m_FeedMessages;

        void Awake()
        {
            m_FeedMessages = new List<FeedMessage>();
        }

        void Update()
        {
            TickFeed();
        }

        void TickFeed()
        {
            int messageCount = m_FeedMessages.Count;
            // Iterates backwards so removing the current message does not skip the next one.
            for (int i= messageCount - 1; i >= 0; i--)
            {
                var msg = m_FeedMessages[i];

                msg.Tick(Time.deltaTime);

                // New messages start with Life 0, so each is removed on the first tick after it is
                // added.
                if (msg.Life <= 0)
                {
                    RemoveMessage(msg);
                }
            }
        }

        /// <summary>
        /// Removes the message, then runs FeedUpdated once per removed message.
        /// </summary>
        void RemoveMessage(FeedMessage msg)
        {
            m_FeedMessages.Remove(msg);
            FeedUpdated();
        }

        public void AddMessage(string newMsg)
        {
            FeedMessage msg = new FeedMessage(newMsg);
            m_FeedMessages.Add(msg);
            FeedUpdated();
        }

        void FeedUpdated()
        {
            // The loop body is empty, so each call only walks the list.
            foreach (var msg in m_FeedMessages)
            {
            }
        }
    }
}
