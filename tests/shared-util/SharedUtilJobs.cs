/*
 * Tests the shared utility code the way the programs use it. A workspace is saved to a temporary
 * file and opened again, in text (.cw) and binary token-stream (.cwb) form. Other tests cover
 * Compiler XAML round trips and refusals, the Tokenizer as the path, JSON, comment and CSV readers
 * call it, and nesting and rollback in TryTransaction. The last ones cover EncDec, FormStatus and
 * TextMerger. NewWorkspace sets a process-wide server flag and points the application folder at
 * the temporary directory; each test deletes its temporary file in finally.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Text;
using AppSharp.TextProcessing;
using AppSharp.XAML;
using calrora.Splitter;
using ObleRen;
using Radeo.Utilities;
using Xunit;

namespace Tests.SharedUtil
{
	// The maker's shared code as the parts join it: the worksheet file through Workspace's own
	// Serialize/Open, the tokenizer as CPath, JSON, SMODL and the report engine read with it,
	// and the transaction that ZenriNex.Utility.TryTransaction runs.
	public class SharedUtilJobs
	{
		static string TempFile(string ext)
		{
			// A GUID in the name keeps tests from sharing a file.
			return Path.Combine(Path.GetTempPath(), "shared-util-" + Guid.NewGuid().ToString("N") + ext);
		}

		static Workspace NewWorkspace()
		{
			// opened as the web program opens it, with no main window (a desktop test may have left the flag off)
			Radeo.Utilities.Platform.Instance.RunningInServer = true;
			ApplicationManager mgr = new ApplicationManager(null, null, null, null, false);
			Workspace ws = (Workspace)mgr.Engine;
			// The test runner has no entry assembly to take the application folder from.
			ws.AppPathOverride = Path.GetTempPath();
			return ws;
		}

		[Fact]
		public void AWorksheetSavedToItsFileOpensAgain()
		{
			Workspace ws = NewWorkspace();
			// The ampersand and quotes check that escaping survives the round trip.
			ws.ProjConfig.Title = "Orders & \"Invoices\"";
			ws.ProjConfig.FormHorizFields = 7;
			string file = TempFile(".cw");
			try
			{
				ws.Serialize(file);

				Workspace opened = NewWorkspace();
				// The trace log is the failure message, so a failed Open shows its reasons.
				Assert.True(opened.Open(file, null, false, false), string.Join("\n", opened.DebugTraceLog));
				Assert.Equal("Orders & \"Invoices\"", opened.ProjConfig.Title);
				Assert.Equal(7, opened.ProjConfig.FormHorizFields);
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void ABinaryWorksheetOpensLikeItsText()
		{
			Workspace ws = NewWorkspace();
			ws.ProjConfig.Title = "Binary";
			string file = TempFile(".cwb");
			try
			{
				ws.Serialize(file);
				// Saved under a .cwb name, the file is expected to be a token stream; this is
				// checked before it is read back.
				Assert.True(Tokenizer.IsTokenStream(File.ReadAllBytes(file)));

				Workspace opened = NewWorkspace();
				Assert.True(opened.Open(file, null, false, false), string.Join("\n", opened.DebugTraceLog));
				Assert.Equal("Binary", opened.ProjConfig.Title);
			}
			finally
			{
				File.Delete(file);
			}
		}

		public class Pane
		{
			public string Title;
			public Pane Next;
		}

		public class Sheet : IHasMandatory
		{
			/// <summary>
			/// ContainsType gives the element type of the untyped ArrayList and Hashtable, and
			/// Mandatory makes ID required; "&lt;Sheet/&gt;" is refused for lacking it.
			/// </summary>
			[ContainsType(typeof(Pane))] public ArrayList Windows = new ArrayList();
			[ContainsType(typeof(Pane))] public Hashtable Views = new Hashtable();
			[Mandatory] public string ID;
			public LocalString Caption;
		}

		static Sheet Read(string xaml)
		{
			// The module and namespace let the compiler resolve element names to the nested types.
			// Object is the root built from the text.
			return (Sheet)new Compiler().InstantiateFromStream(Encoding.UTF8.GetBytes(xaml), new Module[] { typeof(Sheet).Module }, null, new string[] { typeof(SharedUtilJobs).FullName }).Object;
		}

		[Fact]
		public void AnObjectMetTwiceComesBackAsOneObject()
		{
			Sheet s = new Sheet();
			s.ID = "s";
			Pane a = new Pane { Title = "a" };
			s.Windows.Add(a);
			// Pane a is reached three times: as Windows[0], as b.Next and as Views["first"]. The
			// reads check that all three come back as the same instance.
			s.Windows.Add(new Pane { Title = "b", Next = a });
			s.Views["first"] = a;
			s.Caption = new LocalString("Save");
			s.Caption.Add("fr", "Enregistrer");
			StringWriter w = new StringWriter();
			Compiler.Save(s, s, "", "Sheet", null, w, new Hashtable(), true, new object[0]);

			Sheet r = Read(w.ToString());

			Assert.Same(r.Windows[0], ((Pane)r.Windows[1]).Next);
			Assert.Same(r.Windows[0], r.Views["first"]);
			// fr-CA finds the "fr" text. de-DE has none, so it falls back to "Save".
			Assert.Equal("Enregistrer", r.Caption.GetText(new System.Globalization.CultureInfo("fr-CA")));
			Assert.Equal("Save", r.Caption.GetText(new System.Globalization.CultureInfo("de-DE")));
		}

		[Fact]
		public void ReadingRefusesWhatTheTypesDoNotHave()
		{
			// The refused texts are, in turn: an attribute Sheet lacks, a missing mandatory ID, an
			// element that is not a Pane, a Ref to no saved object, and an unclosed Windows.
			Assert.Throws<ApplicationException>(() => Read("<Sheet ID=\"s\" Colour=\"Red\"/>"));
			Assert.Throws<ApplicationException>(() => Read("<Sheet/>"));
			Assert.Throws<ApplicationException>(() => Read("<Sheet ID=\"s\"><Windows><Window/></Windows></Sheet>"));
			Assert.Throws<ApplicationException>(() => Read("<Sheet ID=\"s\"><Windows><Pane Ref=\"9\"/></Windows></Sheet>"));
			Assert.Throws<ApplicationException>(() => Read("<Sheet ID=\"s\"><Windows></Sheet>"));
		}

		[Fact]
		public void TheTokenizerSplitsAsItsReadersExpect()
		{
			Tokenizer t = new Tokenizer();
			t.constAlwaysSeparate += "/*";
			t.QuickParse("/Orders[Name=\"a \\\"b\\\"\", Total>=-2.5]/#row");
			// Expected: ">=" and "-2.5" stay single tokens, the quoted string keeps its escaped
			// quotes, and "#row" is one token.
			string[] expected = { "/", "Orders", "[", "Name", "=", "\"a \\\"b\\\"\"", ",", "Total", ">=", "-2.5", "]", "/", "#row" };
			foreach (string e in expected)
				Assert.Equal(e, t.GetNext());
			Assert.True(t.EOF());

			// The report engine takes the text between two markers as written.
			t = new Tokenizer();
			// Each "~" is its own token. The bookmarks fall on the first, third and fourth
			// markers.
			t.SetAlwaysSeparate("~$<>");
			t.Read("Dear ~Name~, total  ~=Sum(x)~.");
			t.SkipToNext("~");
			int start = t.Bookmark;
			t.SkipToNext("~");
			t.SkipToNext("~");
			int open = t.Bookmark;
			t.SkipToNext("~");
			Assert.Equal("=Sum(x)", t.GetLiteralText(open + 1, t.Bookmark - 1));
			// The double space before the second marker survives, so the text is copied as written
			// rather than rebuilt from tokens.
			Assert.Equal("~Name~, total  ~", t.GetLiteralText(start, open));
		}

		[Fact]
		public void TheTokenizerReportsWhereTheTextWentWrong()
		{
			Tokenizer t = new Tokenizer("{\"a\" 1}");
			t.MustBe("{");
			t.GetNext();
			ApplicationException e = Assert.Throws<ApplicationException>(() => t.MustBe(":"));
			// After "{" and "a", the next token is 1, so MustBe(":") fails and names it.
			Assert.Contains("'1'", e.Message);
			t.Skip();
			t.Skip();
			Assert.Throws<ApplicationException>(() => t.GetNext());

			// Pound comments go; CSV doubles quotes.
			t = new Tokenizer();
			t.ProcessPoundComments = true;
			t.Read("type A; # a comment\nroot A;");
			t.RemovePoundComments();
			// Without the comment, the tokens are type, A, ;, root, A and ; — six in all.
			Assert.Equal(6, t.Length);
			t = new Tokenizer();
			t.ProcessDoubleQuotes = true;
			t.Read("\"say \"\"hi\"\"\",2");
			// The doubled quotes stay inside one token instead of ending the string.
			Assert.Equal("\"say \"\"hi\"\"\"", t.GetNext());
		}

		class Party : Utility.ITxnEnlist
		{
			/// <summary>
			/// Each call adds a letter, so Log shows the order of the calls.
			/// </summary>
			public string Log = "";
			public void Prepare() { Log += "p"; }
			public void Commit() { Log += "c"; }
			public void Abort() { Log += "a"; }
			public void CommitAndContinue() { Log += "C"; }
			public void AbortAndContinue() { Log += "A"; }
		}

		[Fact]
		public void ATransactionCommitsItsPartiesOnceAtTheTopAndRollsThemBackOnError()
		{
			Party party = new Party();
			ZenriNex.Utility.TryTransaction(delegate
			{
				Assert.True(Utility.CurrentTransaction.ShouldStartTxn(typeof(Party)));
				Utility.CurrentTransaction.Enroll(party);
				return ZenriNex.Utility.TryTransaction(delegate
				{
					Assert.False(Utility.CurrentTransaction.ShouldStartTxn(typeof(Party)));
					Assert.Same(party, Utility.CurrentTransaction.GetEnlistment(typeof(Party)));
					return null;
				});
			});
			// "pc": the party was prepared and committed once, by the outer call; the nested call
			// neither committed nor started its own transaction.
			Assert.Equal("pc", party.Log);
			Assert.False(Utility.CurrentTransaction.Enabled);

			Party failing = new Party();
			Assert.Throws<InvalidOperationException>(() => ZenriNex.Utility.TryTransaction(delegate
			{
				Utility.CurrentTransaction.Enroll(failing);
				throw new InvalidOperationException("no");
			}));
			// The exception reaches the caller, the party is aborted without being prepared, and
			// no enlistment remains.
			Assert.Equal("a", failing.Log);
			Assert.False(Utility.CurrentTransaction.HasEnlistment(typeof(Party)));
		}

		[Fact]
		public void EncryptedTextOpensOnlyWithItsPassword()
		{
			string enc = EncDec.Encrypt("secret ü", "app");
			// The same text and password give the same ciphertext. The ü checks non-ASCII text.
			Assert.Equal(enc, EncDec.Encrypt("secret ü", "app"));
			Assert.Equal("secret ü", EncDec.Decrypt(enc, "app"));
			Assert.ThrowsAny<System.Security.Cryptography.CryptographicException>(() => EncDec.Decrypt(enc, "other"));
		}

		[Fact]
		public void APostReportsProgressUntilItsResultAndStopsWhenAsked()
		{
			FormStatus st = new FormStatus();
			st.ResetFormStatus("Starting", null);
			st.RemainingInPost = 40;
			st.Update(false);
			// Update signals WaitEvent, but the post is Complete only once Result is set.
			Assert.True(st.WaitEvent.WaitOne(0));
			Assert.False(st.Complete);
			st.Result = "done";
			Assert.True(st.Complete);

			st.ResetFormStatus(null, null);
			st.Abort = true;
			// After a reset, Abort makes the next Update throw.
			Assert.Throws<OperationCanceledException>(() => st.Update(false));
		}

		[Fact]
		public void UrlTextComesBackAsItWent()
		{
			// The text covers a space, &, =, /, a non-ASCII é, + and %.
			string text = "a b&c=d/é+%";
			string safe = TextMerger.URISafe(text);
			Assert.DoesNotContain(" ", safe);
			Assert.DoesNotContain("&", safe);
			Assert.Equal(text, TextMerger.FromURISafe(safe));
			// "+" decodes to a space, and a "%" with no hex digits after it is left as it is.
			Assert.Equal("a b", TextMerger.FromURISafe("a+b"));
			Assert.Equal("100%", TextMerger.FromURISafe("100%"));
		}
	}
}
