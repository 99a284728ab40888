/// <summary>
/// Receives a segment index and the total segment count.
/// </summary>
public delegate void ProgressCallback(int segment, int segmentCount);
