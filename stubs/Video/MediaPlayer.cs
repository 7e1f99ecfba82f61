// Stand-in for the video player package's MediaPlayer (RenderHeads.Media.AVProVideo): a play position over a length the host sets, and its events.
using UnityEngine;
using UnityEngine.Events;

namespace RenderHeads.Media.AVProVideo
{
    public enum ErrorCode
    {
        None
    }

    public class MediaPlayerEvent : UnityEvent<MediaPlayer, MediaPlayerEvent.EventType, ErrorCode>
    {
        public enum EventType
        {
            ReadyToPlay,
            Started,
            FirstFrameReady,
            FinishedPlaying
        }
    }

    public class MediaPlayer : MonoBehaviour
    {
        public string m_VideoPath;

        // The video's length in seconds (host-set).
        public float durationSeconds = 10f;

        public MediaPlayerEvent Events = new MediaPlayerEvent();

        private float position;

        public bool isPlaying { get; private set; }

        // Opens m_VideoPath from the start.
        public void OpenVideoFromFile()
        {
            position = 0f;
        }

        // Plays on; a video that reached its end starts again.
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
