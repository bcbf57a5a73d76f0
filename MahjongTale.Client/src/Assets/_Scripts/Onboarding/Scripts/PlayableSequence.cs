using System.Collections.Generic;

namespace MahjongTaleClient.UnityScripts.Tools.Sequences
{
  // Plays its elements one after another, in the order they were added: each one when the one before reports it
  // finished; an element added while none is playing starts at once.
  public class PlayableSequence
  {
    private readonly Queue<PlayableSequenceElement> _elements = new Queue<PlayableSequenceElement>();
    private PlayableSequenceElement _currentElement;

    public void AddElement(PlayableSequenceElement element)
    {
      _elements.Enqueue(element);
      // Null only before the first element or once the queue has run empty; otherwise the new
      // element waits its turn.
      if (_currentElement == null)
        PlayNextElement();
    }

    internal void OnElementFinished(PlayableSequenceElement element)
    {
      // Reports from any element other than the one playing are ignored.
      if (element != _currentElement)
        return;
      // Cleared before moving on so that, when the queue is empty, the next AddElement starts
      // playing at once.
      _currentElement = null;
      PlayNextElement();
    }

    private void PlayNextElement()
    {
      if (_elements.Count == 0)
        return;
      _currentElement = _elements.Dequeue();
      // Set before Play so that an element which finishes inside Play can already report back.
      _currentElement.Sequence = this;
      _currentElement.Play();
    }
  }
}
