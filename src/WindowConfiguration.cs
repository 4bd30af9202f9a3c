/*
 * Optional window position and size; null means nothing stored yet.
 */
namespace DeepL.Persistence.Option.Entities
{
    public class WindowConfiguration
    {
        public double? WindowLeft { get; set; }
        public double? WindowTop { get; set; }
        public double? WindowHeight { get; set; }
        public double? WindowWidth { get; set; }
    }
}
