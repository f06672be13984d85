// Stand-in for the UnityArabicSupport and UnityPersianPatcher plug-ins: Arabic shaping (joined
// presentation forms, lam-alef) and reordering for a left-to-right renderer. Latin text passes unchanged.
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace UnityArabicSupport
{
	public static class ArabicFixer
	{
		// Presentation forms of a letter are stored as its isolated form followed by final, initial
		// and medial: 4 forms = dual-joining, 2 = joins only to the previous letter, 1 = never joins.
		const int Isolated = 0, Final = 1, Initial = 2, Medial = 3;
		static readonly Dictionary<char, int> firstForm = new Dictionary<char, int>();
		static readonly Dictionary<char, int> formCount = new Dictionary<char, int>();

		static ArabicFixer()
		{
			// U+0621..U+063A and U+0641..U+064A map in order onto U+FE80..U+FEF4 (Presentation Forms-B).
			AddRun('\u0621', "12222424244444222244444444", 0xFE80);
			AddRun('\u0641', "4444444224", 0xFED1);
			// Persian letters (Presentation Forms-A).
			Add('\u067E', 0xFB56, 4);	// peh
			Add('\u0686', 0xFB7A, 4);	// tcheh
			Add('\u0698', 0xFB8A, 2);	// jeh
			Add('\u06A9', 0xFB8E, 4);	// keheh
			Add('\u06AF', 0xFB92, 4);	// gaf
			Add('\u06CC', 0xFBFC, 4);	// farsi yeh
		}

		static void AddRun(char letter, string counts, int form)
		{
			foreach (char n in counts)
			{
				Add(letter++, form, n - '0');
				form += n - '0';
			}
		}

		static void Add(char letter, int form, int count)
		{
			firstForm[letter] = form;
			formCount[letter] = count;
		}

		public static string Fix(string text)
		{
			if (string.IsNullOrEmpty(text) || !HasArabic(text))
				return text;
			string[] lines = text.Split('\n');
			for (int i = 0; i < lines.Length; i++)
			{
				string line = lines[i];
				if (!HasArabic(line))
					continue;
				bool cr = line.EndsWith("\r");
				if (cr)
					line = line.Substring(0, line.Length - 1);
				lines[i] = Reorder(Shape(line)) + (cr ? "\r" : "");
			}
			return string.Join("\n", lines);
		}

		static bool HasArabic(string s)
		{
			foreach (char c in s)
				if (formCount.ContainsKey(c) || (c >= '\u0600' && c <= '\u06FF' && char.IsLetter(c)))
					return true;
			return false;
		}

		static bool IsMark(char c)
		{
			return CharUnicodeInfo.GetUnicodeCategory(c) == UnicodeCategory.NonSpacingMark;
		}

		// Whether a letter can join to the letter after it (dual-joining, or tatweel).
		static bool JoinsNext(char c)
		{
			int n;
			return c == '\u0640' || (formCount.TryGetValue(c, out n) && n == 4);
		}

		// Whether a letter can join to the letter before it.
		static bool JoinsPrevious(char c)
		{
			int n;
			return c == '\u0640' || (formCount.TryGetValue(c, out n) && n >= 2);
		}

		// Index of the nearest character in direction step that is not a diacritic, or -1.
		static int Neighbour(string s, int i, int step)
		{
			for (i += step; i >= 0 && i < s.Length; i += step)
				if (!IsMark(s[i]))
					return i;
			return -1;
		}

		// Isolated form of the lam-alef ligature for an alef, or 0 if c is not an alef.
		static int LamAlef(char c)
		{
			switch (c)
			{
				case '\u0622': return 0xFEF5;
				case '\u0623': return 0xFEF7;
				case '\u0625': return 0xFEF9;
				case '\u0627': return 0xFEFB;
			}
			return 0;
		}

		static string Shape(string s)
		{
			var sb = new StringBuilder(s.Length);
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				int first;
				if (!firstForm.TryGetValue(c, out first))
				{
					sb.Append(c);
					continue;
				}
				int prev = Neighbour(s, i, -1), next = Neighbour(s, i, 1);
				bool joinPrev = prev >= 0 && JoinsNext(s[prev]) && JoinsPrevious(c);
				if (c == '\u0644' && next >= 0 && LamAlef(s[next]) != 0)
				{
					sb.Append((char)(LamAlef(s[next]) + (joinPrev ? Final : Isolated)));
					sb.Append(s, i + 1, next - i - 1);	// diacritics between lam and alef
					i = next;
					continue;
				}
				bool joinNext = next >= 0 && JoinsNext(c) && JoinsPrevious(s[next]);
				int form = joinPrev ? (joinNext ? Medial : Final) : (joinNext ? Initial : Isolated);
				sb.Append((char)(first + form));
			}
			return sb.ToString();
		}

		static bool IsRtl(char c)
		{
			bool rtlBlock = (c >= '\u0590' && c <= '\u08FF') || (c >= '\uFB1D' && c <= '\uFDFF') || (c >= '\uFE70' && c <= '\uFEFE');
			return rtlBlock && !char.IsDigit(c);
		}

		// Latin (or other left-to-right) letters, with their combining marks.
		static bool IsLtr(char c)
		{
			return !IsRtl(c) && (char.IsLetter(c) || IsMark(c));
		}

		// A digit, a separator between digits (1.5, 10:30) or a percent sign after one.
		static bool IsNumber(string s, int k)
		{
			if (char.IsDigit(s[k]))
				return true;
			bool digitBefore = k > 0 && char.IsDigit(s[k - 1]);
			bool digitAfter = k + 1 < s.Length && char.IsDigit(s[k + 1]);
			return digitBefore && (s[k] == '%' || (digitAfter && ".,:/".IndexOf(s[k]) >= 0));
		}

		static char Mirror(char c)
		{
			const string pairs = "()[]{}<>\u00AB\u00BB";
			int k = pairs.IndexOf(c);
			return k < 0 ? c : pairs[k ^ 1];
		}

		// Lays a right-to-left line out left to right: walks it from the logical end, copying
		// right-to-left characters one by one (mirroring brackets) and left-to-right runs whole.
		// A left-to-right run goes from its first Latin letter to its last letter or digit; numbers
		// not preceded by a Latin letter form their own run. Other spaces and punctuation are RTL.
		static string Reorder(string s)
		{
			var sb = new StringBuilder(s.Length);
			int i = s.Length - 1;
			while (i >= 0)
			{
				int start = i;
				if (IsLtr(s[i]) || IsNumber(s, i))
				{
					int letter = -1;
					for (int k = i; k >= 0 && !IsRtl(s[k]); k--)
						if (IsLtr(s[k]))
							letter = k;
					if (letter >= 0)
						start = letter;
					else
						while (start > 0 && IsNumber(s, start - 1))
							start--;
					sb.Append(s, start, i - start + 1);
				}
				else
				{
					// keep diacritics after their letter and surrogate pairs in order
					while (start > 0 && (IsMark(s[start]) || char.IsLowSurrogate(s[start])))
						start--;
					for (int k = start; k <= i; k++)
						sb.Append(Mirror(s[k]));
				}
				i = start - 1;
			}
			return sb.ToString();
		}
	}
}

namespace UnityPersianPatcher
{
	public static class PersianCharacterPatcher
	{
		public static string Patch(string text)
		{
			return UnityArabicSupport.ArabicFixer.Fix(text);
		}
	}
}
