using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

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
        /// A message lives for the given seconds.
        /// </summary>
        public FeedMessage(string msgBody, float life)
        {
            Message = msgBody;
            Life = life;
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
            FeedMessage msg = new FeedMessage(newMsg, FEED_MSG_LIFE);
            m_FeedMessages.Add(msg);
            FeedUpdated();
        }

        /// <summary>
        /// Shows the live messages, oldest first, one to a child of the grid, and hides the rest.
        /// </summary>
        void FeedUpdated()
        {
            for (int i = 0; i < m_FeedGrid.childCount; i++)
            {
                GameObject row = m_FeedGrid.GetChild(i).gameObject;
                row.SetActive(i < m_FeedMessages.Count);
                if (i < m_FeedMessages.Count)
                {
                    row.GetComponentInChildren<Text>().text = m_FeedMessages[i].Message;
                }
            }
        }
    }
}
