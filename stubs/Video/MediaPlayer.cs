// Stand-in for the video player package's MediaPlayer (RenderHeads.Media.AVProVideo): a play position over a length the host sets, and its events.
using UnityEngine;
using UnityEngine.Events;

namespace RenderHeads.Media.AVProVideo
{
    public enum ErrorCode
    {
        None,
        LoadFailed,
        DecodeFailed
    }

    public class MediaPlayerEvent : UnityEvent<MediaPlayer, MediaPlayerEvent.EventType, ErrorCode>
    {
        public enum EventType
        {
            MetaDataReady,
            ReadyToPlay,
            Started,
            FirstFrameReady,
            FinishedPlaying,
            Closing,
            Error
        }
    }

    public class MediaPlayer : MonoBehaviour
    {
        public string m_VideoPath;

        /// <summary>
        /// The video's length in seconds (host-set).
        /// </summary>
        public float durationSeconds = 10f;

        public MediaPlayerEvent Events = new MediaPlayerEvent();

        public bool isPlaying { get; private set; }

        /// <summary>
        /// Seconds played.
        /// </summary>
        public float position { get; private set; }

        /// <summary>
        /// Opens m_VideoPath from the start.
        /// </summary>
        public void OpenVideoFromFile()
        {
            position = 0f;
        }

        /// <summary>
        /// Plays on; a video that reached its end starts again.
        /// </summary>
        public void Play()
        {
            if (position >= durationSeconds)
            {
                position = 0f;
            }
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void Rewind(bool pause)
        {
            if (pause)
            {
                isPlaying = false;
            }
            position = 0f;
        }

        private void Update()
        {
            if (!isPlaying)
            {
                return;
            }
            position += Time.deltaTime;
            if (position >= durationSeconds)
            {
                position = durationSeconds;
                isPlaying = false;
                Events.Invoke(this, MediaPlayerEvent.EventType.FinishedPlaying, ErrorCode.None);
            }
        }
    }
}
