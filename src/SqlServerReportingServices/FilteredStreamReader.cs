/*
 * Removes occurrences of a fixed text from the characters of an inner TextReader as they are read.
 * A lazy iterator pulls chunks of bufferSize chars from the inner reader and yields each char that
 * is not part of a completed match, and Read drains that iterator. Once the iterator stops after
 * maxOccurs removals, Read passes the inner reader's remaining text through unchanged. The
 * constructor advances the iterator once, so the first chunk is read during construction.
 */
using System.Collections.Generic;
using System.IO;

namespace OBSAVEL.Reporting.SqlServerReportingServices
{
	public class FilteredStreamReader : TextReader
	{
		TextReader inner;
		string textToRemove;
		IEnumerator<char> filtered;
		/// <summary>
		/// True while filtered.Current holds a char not yet handed out. It becomes false once the
		/// iterator is exhausted.
		/// </summary>
		bool stillFiltering;
		bool atEnd = false;
		int bufferSize;
		/// <summary>
		/// The count is already 1 when it is first compared, so -1 (as the shorter constructors
		/// pass) or 0 never match and removal never stops.
		/// </summary>
		int maxOccurs;

		public FilteredStreamReader(string textToRemove, TextReader inner) : this(textToRemove, -1, 1024, inner) {}
		public FilteredStreamReader(string textToRemove, int maxOccurs, TextReader inner) : this(textToRemove, maxOccurs, 1024, inner) {}

		public FilteredStreamReader(string textToRemove, int maxOccurs, int bufferSize, TextReader inner)
		{
			this.maxOccurs = maxOccurs;
			this.bufferSize = bufferSize;
			this.inner = inner;			
			this.textToRemove = textToRemove;
			this.filtered = GetFilteredChars();
			this.stillFiltering = filtered.MoveNext();
		}
		protected override void Dispose(bool disposing)
		{
			base.Dispose (disposing);
			if(disposing)
				inner.Dispose();			
		}
		IEnumerator<char> GetFilteredChars()
		{
			char[] buffer = new char[bufferSize];

			// Holds the chars of a partial match. They are yielded if the match breaks or the
			// input ends.
			Queue<char> compare = new Queue<char>(textToRemove.Length);
			int count = 0;
			IEnumerator<char> pattern = textToRemove.GetEnumerator();
			pattern.MoveNext();

			long read;
			while((read = inner.Read(buffer, 0, buffer.Length)) > 0)
			{
				for(int i=0; i < read; i++)
				{
					char c = buffer[i];
					if(pattern.Current == c)
					{
						compare.Enqueue(pattern.Current);
						if(!pattern.MoveNext())
						{
							compare.Clear();
							pattern = textToRemove.GetEnumerator();
							pattern.MoveNext();
							count++;
							// After the last allowed removal, the rest of this chunk is yielded
							// and the iterator ends without setting atEnd, so Read falls through
							// to the inner reader.
							if(count == maxOccurs)
							{
								// return the rest
								for(int j = i+1; j < read; j++)
									yield return buffer[j];
								yield break;
							}
						}
						continue;
					}
					else if(compare.Count > 0)
					{
						// need to clear the queue
						while(compare.Count > 0)
							yield return compare.Dequeue();
						compare.Clear();
						pattern = textToRemove.GetEnumerator();
						pattern.MoveNext();
						// The char that broke the match may start the pattern itself.
						if(pattern.Current == c)
						{
							// Stepping i back makes the loop's i++ revisit this char as the start
							// of a new match. With pattern "ab" and input "aab", the first a is
							// held and the second a breaks the match, so "a" is yielded. That
							// second a is then held again, and b completes the match, giving "a".
							i--;
							continue;
						}
					}
					// just return the char
					yield return c;
				}
			}
			// Only an empty read is the end of input, after which Read does not call the inner
			// reader again.
			atEnd = true;
			// return any extra chars
			while(compare.Count > 0)
				yield return compare.Dequeue();
		}

		public override int Peek()
		{
			return stillFiltering ? filtered.Current : inner.Peek();
		}
		public override int Read()
		{
			char[] one = new char[1];
			// A zero-length read means end of input and maps to -1.
			return Read(one, 0, 1) == 0 ? -1 : one[0];
		}
		public override int Read(char[] buffer, int index, int count)
		{
			int pos = 0;
			while(stillFiltering && pos < count)
			{
				buffer[index + pos] = filtered.Current;
				pos++;
				stillFiltering = filtered.MoveNext();
			}
			// Reached only after the iterator has finished, because the loop above fills the whole
			// count while filtering continues.
			if(!atEnd && pos < count)
				pos += inner.Read(buffer, index + pos, count - pos);
			return pos;
		}

	}

}
