namespace MahjongTaleClient.UnityScripts.Tools.Sequences
{
  // One step of a PlayableSequence: Play starts it, ReportPlaybackFinished tells the sequence it is done.
  public abstract class PlayableSequenceElement
  {
    /// <summary>
    /// Set by the sequence just before Play and cleared again by the first report.
    /// </summary>
    internal PlayableSequence Sequence;

    public abstract void Play();

    protected void ReportPlaybackFinished()
    {
      var sequence = Sequence;
      // Cleared before reporting, so a second report from the same run is ignored and the element
      // can be given to a sequence again.
      Sequence = null;
      if (sequence != null)
        sequence.OnElementFinished(this);
    }
  }
}
