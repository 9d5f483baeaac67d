/*
 * Describes one stage of a loading operation identified by Id: the stage type, an optional message
 * and an optional duration. Each constructor sets Id and Type plus whichever extras it takes. An
 * unset Message stays null and an unset Duration stays 0.
 */
namespace FenleRa.Data
{
    public class LoadingEvent
    {
        public LoadingEvent(string id, LoadingEventType type)
        {
            this.Id = id;
            this.Type = type;
        }
        public LoadingEvent(string id, LoadingEventType type, string message)
        {
            this.Id = id;
            this.Type = type;
            this.Message = message;
        }
        public LoadingEvent(string id, LoadingEventType type, string message, long duration)
        {
            this.Id = id;
            this.Type = type;
            this.Message = message;
            this.Duration = duration;
        }
        public LoadingEvent(string id, LoadingEventType type, long duration)
        {
            this.Id = id;
            this.Type = type;
            this.Duration = duration;
        }

        public string Id { get; set; }
        public LoadingEventType Type { get; set; }
        public string Message { get; set; }
        public long Duration { get; set; }

        public enum LoadingEventType
        {
            Start,
            Finish,
            Success,
            Failed
        }
    }
}
