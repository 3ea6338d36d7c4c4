/*
 * Holds a marker's identifier, its group name and its position.
 */
namespace FlexQTLDataPrepper
{
    public sealed class MarkerDescription
    {
        public string MarkerId { get; set; }
        public string MarkerGroup { get; set; }
        public double Position { get; set; }
    }
}
