/*
 * Drives Form1 through xUnit tests on one dedicated STA thread that carries a Windows Forms
 * synchronization context, and the test thread waits while each test builds, shows and disposes
 * its own form there. Private controls, fields and handlers are reached by reflection through
 * Field, Get and Call. While an action runs, Answering answers modal message boxes and file
 * dialogs from a timer. Pump keeps messages flowing until the form's wait cursor is gone, which
 * lets the async handlers finish. Tests that load a model first write a fresh TinyModel file, and
 * ModelFact marks them so they can be skipped.
 */
using System.Collections.Concurrent;
using System.Reflection;
using System.Runtime.InteropServices;
using LLama;
using LLama.Sampling;
using Xunit;

namespace caldevel
{
    // Skipped exactly when this is an arm64 machine where libllama does not load (it needs glibc 2.38).
    public sealed class ModelFactAttribute : FactAttribute
    {
        /// <summary>
        /// On any architecture other than arm64 nothing is checked. On arm64 a trivial native call
        /// forces the library to load, and any exception from it sets Skip, so xUnit reports the
        /// test as skipped rather than failed.
        /// </summary>
        public ModelFactAttribute()
        {
            if (RuntimeInformation.OSArchitecture != Architecture.Arm64) return;
            try { LLama.Native.NativeApi.llama_empty_call(); }
            catch (Exception) { Skip = "libllama for linux-arm64 needs glibc 2.38 and does not load on this machine"; }
        }
    }

    /// <summary>
    /// Each body gets the instance that OnUi creates, with form set. The instance xUnit creates for
    /// the test method only calls OnUi, and its form stays null.
    /// </summary>
    public class Form1Tests
    {
        Form1 form;
        //------------------------------------
        // The tests run one after another on one thread, the way Program runs Form1: shown, with the Windows
        // Forms synchronization context (Mono keeps one for the whole process), so async handlers continue on it.
        static readonly BlockingCollection<Action> uiWork = new BlockingCollection<Action>();
        /// <summary>
        /// The thread is a background thread so it never keeps the process alive, and it is STA
        /// like Program's Main. GetConsumingEnumerable blocks until work is queued, then runs the
        /// items one at a time, in order.
        /// </summary>
        static Form1Tests()
        {
            var ui = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                foreach (Action work in uiWork.GetConsumingEnumerable()) work();
            }) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
        }
        /// <summary>
        /// Queues the whole test onto the UI thread and blocks until it ends. A failure there is
        /// rethrown on the calling thread with the same message and the original as inner
        /// exception. The form is disposed even when the body throws. DoEvents lets the messages
        /// from showing the form run before the body reads the controls.
        /// </summary>
        static void OnUi(Action<Form1Tests> body)
        {
            Exception error = null;
            var done = new ManualResetEventSlim();
            uiWork.Add(() =>
            {
                var test = new Form1Tests { form = new Form1() };
                try
                {
                    test.form.Show();
                    Application.DoEvents();
                    body(test);
                }
                catch (Exception e) { error = e; }
                finally { test.form.Dispose(); done.Set(); }
            });
            done.Wait();
            if (error != null) throw new Exception(error.Message, error);
        }
        /// <summary>
        /// Walks up from the runtime type, because GetField with NonPublic does not return private
        /// fields declared in a base class. A name that is found nowhere reaches object, whose
        /// BaseType is null, and the next GetField call then throws.
        /// </summary>
        static object Field(object o, string name)
        {
            for (Type t = o.GetType(); ; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
                if (f != null) return f.GetValue(o);
            }
        }
        T Get<T>(string name) => (T)Field(form, name);
        /// <summary>
        /// Invokes a private Form1 handler directly with the sender and event arguments the real
        /// event would pass. An exception thrown inside it arrives wrapped in
        /// TargetInvocationException.
        /// </summary>
        void Call(string name, params object[] args) => typeof(Form1).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        //------------------------------------
        // Runs act; each modal form that opens meanwhile gets the next answer: a DialogResult for a message box,
        // a path (or null for Cancel) for a file dialog. Returns the text of each message box.
        List<string> Answering(Action act, params object[] answers)
        {
            var texts = new List<string>();
            var queue = new Queue<object>(answers);
            // A Windows Forms timer ticks on this UI thread through the message loop, which keeps
            // running inside a modal ShowDialog. So the timer can act on a dialog that act has
            // opened and is still blocked on.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Any visible form other than the test's own form counts as the modal one. A tick
                // that finds none open does nothing.
                Form modal = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Visible);
                if (modal == null) return;
                Assert.NotEmpty(queue);
                object answer = queue.Dequeue();
                if (modal.GetType().Name == "MessageBoxForm")
                {
                    texts.Add((string)Field(modal, "msgbox_text"));
                    // Setting DialogResult on a modal form closes it and makes its ShowDialog
                    // return that value.
                    modal.DialogResult = (DialogResult)answer;
                }
                else
                {
                    // Finds which of Form1's two file dialogs owns the modal form by checking
                    // whose file-name box sits on it. It then types the answer and clicks
                    // Open/Save, or Cancel when the answer is null.
                    FileDialog dialog = new[] { "ofdllmselectionofllmfile", "sfdconvsavetofile" }.Select(Get<FileDialog>)
                        .First(d => ((Control)Field(d, "fileNameComboBox")).FindForm() == modal);
                    ((ComboBox)Field(dialog, "fileNameComboBox")).Text = (string)answer;
                    ((Button)Field(dialog, answer == null ? "cancelButton" : "openSaveButton")).PerformClick();
                }
            };
            timer.Start();
            try { act(); } finally { timer.Stop(); }
            // Each answer must have been used: answers left over mean fewer dialogs opened than
            // the caller expected.
            Assert.Empty(queue);
            return texts;
        }
        // Pumps messages until the form's async handler is done (its wait cursor gone), within a time bound.
        void Pump()
        {
            // The 5 ms sleep keeps the loop from spinning. After 60 seconds the loop stops, and
            // the assertion fails if the wait cursor is still showing.
            var end = DateTime.Now.AddSeconds(60);
            do { Application.DoEvents(); Thread.Sleep(5); }
            while (form.Cursor == Cursors.WaitCursor && DateTime.Now < end);
            Assert.NotEqual(Cursors.WaitCursor, form.Cursor);
        }
        static string TinyModelFile()
        {
            // A new GUID in the name gives each call its own file, so two loads in one test use
            // different paths.
            string path = Path.Combine(Path.GetTempPath(), "caldevel-tests-" + Guid.NewGuid().ToString("N") + ".gguf");
            TinyModel.Write(path);
            return path;
        }
        void SetParametersAndLoad(string modelPath)
        {
            // Parameters come first because the model menu starts disabled. The first answer
            // closes the confirmation box, the second picks the model file, and Pump then waits
            // for loading to finish.
            Answering(() => Get<Button>("bmodelparamsset").PerformClick(), DialogResult.OK);
            Answering(() => Get<ToolStripMenuItem>("millmselectionofllmfile").PerformClick(), modelPath);
            Pump();
        }
        void SendPrompt(string text)
        {
            TextBox prompt = Get<TextBox>("tbpromptfromuser");
            prompt.Text = text;
            // The KeyUp handler is called directly with Enter instead of a real key press, and
            // Pump waits until the streamed reply is complete.
            Call("tbpromptfromuser_KeyUp", prompt, new KeyEventArgs(Keys.Enter));
            Pump();
        }
        //------------------------------------
        [Fact]
        public void Start_ShowsDateTime_PromptAndModelMenuDisabled() => OnUi(t =>
        {
            string label = t.Get<ToolStripStatusLabel>("tslabdatetimenow").Text;
            // Both the current minute and the one before are accepted, since the label may have
            // been set just before a minute boundary.
            Assert.Contains(label, new[] { DateTime.Now, DateTime.Now.AddMinutes(-1) }.Select(d => d.ToString("yyyy-MMMM-dd HH:mm, dddd")));
            Assert.False(t.Get<TextBox>("tbpromptfromuser").Enabled);
            Assert.False(t.Get<ToolStripMenuItem>("millmselectionofllmfile").Enabled);
        });

        [Fact]
        public void Parameters_TakesTheControlsValues_EnablesModelMenu() => OnUi(t =>
        {
            t.Get<NumericUpDown>("nudtemp").Value = 0.5m;
            t.Get<NumericUpDown>("nudtopk").Value = 40;
            t.Get<NumericUpDown>("nudtopp").Value = 0.9m;
            var texts = t.Answering(() => t.Get<Button>("bmodelparamsset").PerformClick(), DialogResult.OK);
            Assert.StartsWith("Acum poate fi selectat un LLM", texts.Single());
            Assert.True(t.Get<ToolStripMenuItem>("millmselectionofllmfile").Enabled);
            var sampling = (DefaultSamplingPipeline)t.Get<LLama.Common.InferenceParams>("ip").SamplingPipeline;
            // None of the controls set here gives 1.1 for the repeat penalty, so that value must
            // come from Form1 itself.
            Assert.Equal((0.5f, 40, 0.9f, 1.1f), (sampling.Temperature, sampling.TopK, sampling.TopP, sampling.RepeatPenalty));
        });

        [ModelFact]
        public void ChooseModel_LoadsIt_WithTheContextSizeShown_ReleasesTheOneBefore() => OnUi(t =>
        {
            string model = TinyModelFile();
            t.Get<NumericUpDown>("nudcontextsize").Value = 4096;
            // Two different files are loaded, so the second load has to replace the first. The
            // file kept in model is written first but loaded second.
            t.SetParametersAndLoad(TinyModelFile());
            // The first context and weights are kept so that their native handles can be checked
            // after the second load.
            var before = (t.Get<LLamaContext>("context"), t.Get<LLamaWeights>("model"));
            t.SetParametersAndLoad(model);
            Assert.True(before.Item1.NativeHandle.IsClosed && before.Item2.NativeHandle.IsClosed);
            Assert.Equal(model, t.Get<Label>("labllmselectedfilepathandfilename").Text);
            Assert.Equal("> modelul LLM selectat este pregatit si asteapta sa fie interpelat.", t.Get<TextBox>("tbreplyfromllm").Text);
            Assert.True(t.Get<TextBox>("tbpromptfromuser").Enabled);
            // The context size comes from the numeric box set before the parameters were
            // confirmed.
            Assert.Equal(4096u, t.Get<LLamaContext>("context").ContextSize);
        });

        [Fact]
        public void ChooseModel_CancelOrAFileThatIsNoModel_LeavesPromptDisabled_TellsWhy() => OnUi(t =>
        {
            t.Answering(() => t.Get<Button>("bmodelparamsset").PerformClick(), DialogResult.OK);
            // The one-element array passes a single null answer, which means Cancel. A bare null
            // would be taken as a null params array instead.
            t.Answering(() => t.Get<ToolStripMenuItem>("millmselectionofllmfile").PerformClick(), new object[] { null });
            t.Pump();
            Assert.False(t.Get<TextBox>("tbpromptfromuser").Enabled);
            string notamodel = Path.GetTempFileName();
            File.WriteAllText(notamodel, "nu este un model");
            // Pump runs inside act, so the error box raised by the failed load is answered while
            // it is open. The answers are the file path and then OK for that box.
            var texts = t.Answering(() => { t.Get<ToolStripMenuItem>("millmselectionofllmfile").PerformClick(); t.Pump(); }, notamodel, DialogResult.OK);
            Assert.StartsWith("Nu poate fi incarcat modelul LLM selectat", texts.Single());
            Assert.Equal("> modelul LLM selectat nu a putut fi incarcat.", t.Get<TextBox>("tbreplyfromllm").Text);
            Assert.False(t.Get<TextBox>("tbpromptfromuser").Enabled);
        });

        [ModelFact]
        public void Chat_EchoesAndStreamsTheReply_SecondPromptContinues_AbandonFreesTheModel() => OnUi(t =>
        {
            t.SetParametersAndLoad(TinyModelFile());
            int bar = 0;     // the bar goes back to 0 once the reply is in: its value is read as each token shows
            bool openWhileStreaming = false;     // the prompt box and the model menu, the same way
            TextBox prompt = t.Get<TextBox>("tbpromptfromuser");
            ToolStripMenuItem modelMenu = t.Get<ToolStripMenuItem>("mODELLLMToolStripMenuItem");
            t.Get<TextBox>("tbreplyfromllm").TextChanged += (s, e) =>
            {
                bar = Math.Max(bar, t.Get<ToolStripProgressBar>("tspbar").Value);
                openWhileStreaming |= prompt.Enabled || modelMenu.Enabled;
            };
            t.SendPrompt("the cat is good");
            // The reply box holds the echoed prompt, then the reply. With TinyModel the reply is
            // the listed words that occur in the conversation, in list order: the, cat, is, good.
            Assert.StartsWith("the cat is good the cat is good", t.Get<TextBox>("tbreplyfromllm").Text);
            Assert.True(bar >= 3);
            Assert.False(openWhileStreaming);
            Assert.True(prompt.Enabled && modelMenu.Enabled);
            Assert.Equal("", prompt.Text);
            t.SendPrompt("the dog");
            // The second reply sees the whole conversation, so it lists the, cat, is, good and dog
            // in list order. This shows the first exchange was kept.
            Assert.StartsWith("the dog the cat is good dog", t.Get<TextBox>("tbreplyfromllm").Text);
            var users = t.Get<LLama.Common.ChatHistory>("ch").Messages.Where(m => m.AuthorRole == LLama.Common.AuthorRole.User);
            Assert.Equal(new[] { "the cat is good", "the dog" }, users.Select(m => m.Content));
            // Answering Yes to the abandon question closes the form, and closing is expected to
            // release both the context and the weights.
            t.Answering(() => t.Get<ToolStripMenuItem>("miaban").PerformClick(), DialogResult.Yes);
            Assert.True(t.Get<LLamaContext>("context").NativeHandle.IsClosed);
            Assert.True(t.Get<LLamaWeights>("model").NativeHandle.IsClosed);
        });

        [Fact]
        public void KeysOtherThanEnter_SendNothing() => OnUi(t =>
        {
            TextBox prompt = t.Get<TextBox>("tbpromptfromuser");
            prompt.Text = "the cat";
            // Only Enter sends. Any other key leaves the text in place and the reply box empty,
            // and no reply makes the erase button enabled.
            t.Call("tbpromptfromuser_KeyUp", prompt, new KeyEventArgs(Keys.T));
            Assert.Equal("the cat", prompt.Text);
            Assert.Equal("", t.Get<TextBox>("tbreplyfromllm").Text);
            Assert.False(t.Get<Button>("berasetextreplies").Enabled);
        });

        [Fact]
        public void EraseReplies_ClearsTheReplyBox() => OnUi(t =>
        {
            t.Get<TextBox>("tbreplyfromllm").Text = "the cat is good";
            t.Get<Button>("berasetextreplies").PerformClick();
            Assert.Equal("", t.Get<TextBox>("tbreplyfromllm").Text);
        });

        [ModelFact]
        public void Save_AfterAPrompt_WritesTheConversationFolder() => OnUi(t =>
        {
            t.SetParametersAndLoad(TinyModelFile());
            t.SendPrompt("the cat is good");
            string folder = Path.Combine(Path.GetTempPath(), "caldevel-conv-" + Guid.NewGuid().ToString("N"));
            var texts = t.Answering(() => t.Get<ToolStripMenuItem>("miconvsavetofile").PerformClick(), folder, DialogResult.OK);
            // The chosen path is used as a folder name: ChatHistory.json is expected inside it,
            // and the confirmation text ends with the path.
            Assert.Contains("the cat is good", File.ReadAllText(Path.Combine(folder, "ChatHistory.json")));
            Assert.EndsWith(folder, texts.Single());
        });

        [Fact]
        public void Save_BeforeAnyPrompt_WritesNothing_TellsWhy() => OnUi(t =>
        {
            string folder = Path.Combine(Path.GetTempPath(), "caldevel-conv-" + Guid.NewGuid().ToString("N"));
            var texts = t.Answering(() => t.Get<ToolStripMenuItem>("miconvsavetofile").PerformClick(), folder, DialogResult.OK);
            Assert.StartsWith("CaldeVel\r\n\r\nConversatia curenta nu a putut fi salvata", texts.Single());
            // When no prompt has been sent yet, saving is refused, and nothing at all is created
            // at the chosen path.
            Assert.False(Directory.Exists(folder) || File.Exists(folder));
        });

        [Fact]
        public void Info_ShowsTheAboutBox() => OnUi(t =>
        {
            var texts = t.Answering(() => t.Get<ToolStripMenuItem>("miinfo").PerformClick(), DialogResult.OK);
            Assert.StartsWith("CaldeVel\r\n\r\nProgram pentru interactiune cu entitati LLM", texts.Single());
        });

        [Fact]
        public void Abandon_AsksFirst_NoKeepsTheProgram_YesCloses() => OnUi(t =>
        {
            t.Answering(() => t.Get<ToolStripMenuItem>("miaban").PerformClick(), DialogResult.No);
            // After No the form is still among the open forms. After Yes it is gone, and that is
            // how closing is detected here.
            Assert.Contains(t.form, Application.OpenForms.Cast<Form>());
            var texts = t.Answering(() => t.Get<ToolStripMenuItem>("miaban").PerformClick(), DialogResult.Yes);
            Assert.Equal("Confirmati inchiderea programului?", texts.Single());
            Assert.DoesNotContain(t.form, Application.OpenForms.Cast<Form>());
        });
    }
}
