/*
 * Drives a local LLM chat window built on LLamaSharp. The user first fixes the sampling values
 * with bmodelparamsset_Click, which enables the model menu; picking a GGUF file then runs
 * loadmodel on a worker thread to build the weights, the context and an interactive executor.
 * Pressing Enter in the prompt box wraps that executor and the shared history ch in a new
 * ChatSession, and SendPrompt streams the reply into the reply box while a progress bar counts
 * tokens. The last session can be saved to a file, and exit releases the context before the model.
 */
using LLama;
using LLama.Sampling;
using LLama.Common;
using System;
using System.Windows.Forms;

namespace caldevel
{
    public partial class Form1 : Form
    {
        //-----------------------------------
        private LLama.Abstractions.IModelParams parameters;
        private LLama.LLamaWeights model;
        private LLama.LLamaContext context;
        private LLama.Abstractions.ILLamaExecutor executor;
        /// <summary>
        /// One history object for the whole run: every ChatSession built in tbpromptfromuser_KeyUp
        /// shares it, and it is emptied only on exit.
        /// </summary>
        private LLama.Common.ChatHistory ch = new ChatHistory();
        /// <summary>
        /// Holds the latest session so that miconvsavetofile_Click has something to save; it stays
        /// null until the first prompt is sent.
        /// </summary>
        private LLama.ChatSession csession;
        /// <summary>
        /// Starting values only; bmodelparamsset_Click replaces them, and it must succeed before
        /// the menu item that loads a model is enabled.
        /// </summary>
        private LLama.Common.InferenceParams ip = new LLama.Common.InferenceParams()
        {
            AntiPrompts = new List<string> { "\r\n..." },
            SamplingPipeline = new DefaultSamplingPipeline()
            {
                Temperature = 0,
                TopK = 50,
                TopP = 0.6f,
                RepeatPenalty = 1.1F,
            },
        }; 
        //------------------------------------
        public Form1()
        {
            InitializeComponent();
        }
        //---------------------------------------
        private void Form1_Load(object sender, EventArgs e)
        {
            this.tspbar.Maximum = 100;
            this.tslabdatetimenow.Text = DateTime.Now.ToString("yyyy-MMMM-dd HH:mm, dddd");
            // Two filter entries: GGUF files are shown first, with an option to show all files.
            this.ofdllmselectionofllmfile.Filter = "LLM ca fisiere .GGUF (*.gguf)|*.gguf|Toate fisierele (*.*)|*.*";
            this.sfdconvsavetofile.Title = "Specificati denumirea folderului unde va fi salvata conversatia";
            //--------------------
            this.tbpromptfromuser.Enabled = false;
        }
        private void bmodelparamsset_Click(object sender, EventArgs e)
        {
            try
            {
                // Reads the three spinners; with the designer defaults this gives Temperature 0.1,
                // TopK 100 and TopP 0.1. The anti-prompt makes generation stop once the model
                // emits that text.
                ip = new LLama.Common.InferenceParams()
                {
                    AntiPrompts = new List<string> { "\r\n..." },
                    SamplingPipeline = new DefaultSamplingPipeline()
                    {
                        Temperature = (float)this.nudtemp.Value,
                        TopK = (int)this.nudtopk.Value,
                        TopP = (float)this.nudtopp.Value,
                        RepeatPenalty = 1.1F,
                    },
                };
                this.millmselectionofllmfile.Enabled = true;
                MessageBox.Show("Acum poate fi selectat un LLM:\r\nmeniul \"MODEL - LLM\"", "LLM", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception)
            {
                // On failure the model menu stays disabled, so no model can be loaded with
                // half-built parameters.
                this.millmselectionofllmfile.Enabled = false;
                MessageBox.Show("Nu pot fi stabiliti parametrii modelului care va fi folosit, oricare ar fi acela.", "LLM",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private async void bllmselectionofllmfile_Click(object? sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                //-----------------------------------
                this.ofdllmselectionofllmfile.FileName = null;
                if (this.ofdllmselectionofllmfile.ShowDialog() != DialogResult.Cancel)
                {
                    if (this.ofdllmselectionofllmfile.FileName.Length > 0)
                    {
                        this.tbpromptfromuser.Enabled = false;
                        this.berasetextreplies.Enabled = false;
                        // The path must be written to the label before loadmodel runs, because
                        // loadmodel reads the file path from this label.
                        this.labllmselectedfilepathandfilename.Text = this.ofdllmselectionofllmfile.FileName;
                        this.tbreplyfromllm.Text = "> ... se incarca modelul LLM selectat ... asteptati mesajul urmator ... ";
                        // Loading runs on a worker thread; the await resumes on the UI thread, so
                        // the following lines can update the controls.
                        await Task.Run(() => loadmodel());
                        this.tbreplyfromllm.Text = "> modelul LLM selectat este pregatit si asteapta sa fie interpelat.";
                        this.tbpromptfromuser.Enabled = true;
                    }
                }
                else
                {
                    this.tbpromptfromuser.Enabled = false;
                }
            }
            catch (Exception exc)
            {
                // On any load error, prompting stays disabled until a model loads successfully.
                this.tbpromptfromuser.Enabled = false;
                this.tbreplyfromllm.Text = "> modelul LLM selectat nu a putut fi incarcat.";
                MessageBox.Show("Nu poate fi incarcat modelul LLM selectat:\r\n\r\n" + exc.Message, "LLM",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        private void millmselectionofllmfile_Click(object sender, EventArgs e)
        {
            // The handler never reads its sender or arguments, so passing nulls is enough.
            bllmselectionofllmfile_Click(null, null);
        }
        private void loadmodel()
        {
            // A model loaded before is released first, its context before its weights
            context?.Dispose();
            model?.Dispose();
            // The context size comes from the spinner, from 2048 to 32768 in steps of 2048.
            parameters = new ModelParams(this.labllmselectedfilepathandfilename.Text)
            {
                ContextSize = (uint)this.nudcontextsize.Value,
                GpuLayerCount = 4,
                LoadMode = LLama.Native.LLamaLoadMode.MemoryMapAndLock
            };
            model = LLamaWeights.LoadFromFile(parameters);
            // The same ModelParams object also serves as the context parameters, so the context
            // gets the chosen ContextSize.
            context = model.CreateContext((LLama.Abstractions.IContextParams)parameters);
            // The executor keeps this context; each prompt builds a new ChatSession over it.
            executor = new LLama.InteractiveExecutor(context);
        }
        private async void tbpromptfromuser_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // In a multiline box, Enter has already added a line break by KeyUp; Trim removes
                // it and any surrounding spaces.
                string sretur = this.tbpromptfromuser.Text.Trim();
                this.tspbar.Value = 0;
                //-------------------------------------------
                ChatSession session = new ChatSession(executor, ch);
                // Each Enter appends an empty System message to the shared history before the
                // session sends the user message.
                ch.AddMessage(AuthorRole.System, "");
                LLama.Common.ChatHistory.Message chm = new LLama.Common.ChatHistory.Message(AuthorRole.User, sretur);
                this.csession = session;
                this.Cursor = Cursors.WaitCursor;
                // No second prompt and no other model while the reply streams: the prompt would run on the same
                // executor and context, and loading a model releases them
                this.tbpromptfromuser.Enabled = false;
                this.mODELLLMToolStripMenuItem.Enabled = false;
                await SendPrompt(this.labllmselectedfilepathandfilename.Text, session, chm);
                this.mODELLLMToolStripMenuItem.Enabled = true;
                this.tbpromptfromuser.Enabled = true;
                this.Cursor = Cursors.Default;
            }
            // These last steps run on every key release, not only Enter, so the clear button is
            // re-enabled whenever the reply box holds non-blank text.
            this.tbreplyfromllm.SelectionStart = this.tbreplyfromllm.TextLength;
            this.tbpromptfromuser.Focus();
            this.berasetextreplies.Enabled = (this.tbreplyfromllm.Text.Trim() != "");
            this.tspbar.Value = 0;
        }
        private async Task SendPrompt(string sPathToFilenameOfModel,
                                      ChatSession session,
                                      LLama.Common.ChatHistory.Message chm)
        {
            this.berasetextreplies.Enabled = false;
            // The reply box is cleared and shows the untrimmed prompt text first, so the reply
            // streams in right after it.
            this.tbreplyfromllm.Clear();
            this.tbreplyfromllm.Text = this.tbpromptfromuser.Text;
            this.tbreplyfromllm.Refresh();
            this.tbpromptfromuser.Clear();
            //---------------------------------
            await foreach (string sproveniteoken in
                session.ChatAsync(chm,
                                                     ip))
            {
                // The foreach continues on the UI thread, and Refresh repaints after every token
                // instead of waiting for the loop to end.
                this.tbreplyfromllm.Text += sproveniteoken;
                this.tbreplyfromllm.Refresh();
                //--------------------
                // progress bar rustic pentru destinderea user-ului
                try
                {
                    // One step per token, capped at Maximum (100): a 150-token reply fills the bar
                    // at token 100 and keeps it full.
                    if (this.tspbar.Value < this.tspbar.Maximum)
                    {
                        this.tspbar.Value += 1;
                    }
                    else
                    {
                        this.tspbar.Value = this.tspbar.Maximum;
                    }
                }
                catch (Exception)
                {
                    ; // nu inseamna nimic
                }
            }// end await

        }//--------------------------------------------------------------------
        private void miinfo_Click(object sender, EventArgs e)
        {
            MessageBox.Show("CaldeVel\r\n\r\nProgram pentru interactiune cu entitati LLM de inteligenta artificiala\r\n" +
                "\r\n" + "2024.02->" + "\r\n\r\nAutor Exemplu\r\n\r\ncontact@mail.example\r\n0700 000 000", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);

        }
        private void timerdatetimenow_Tick(object sender, EventArgs e)
        {
            // The timer fires every 15 seconds, so the minute shown can lag by up to that much.
            this.tslabdatetimenow.Text = DateTime.Now.ToString("yyyy-MMMM-dd HH:mm, dddd");
        }
        private void berasetextreplies_Click(object sender, EventArgs e)
        {
            // Only the visible text is cleared; the history in ch and the saved session are
            // untouched.
            this.tbreplyfromllm.Clear();
        }
        //--------------------

        private void miconvsavetofile_Click(object sender, EventArgs e)
        {
            try
            {
                this.sfdconvsavetofile.FileName = null;
                if (this.sfdconvsavetofile.ShowDialog() != DialogResult.Cancel)
                {
                    if (this.sfdconvsavetofile.FileName.Length > 0)
                    {
                        // csession is set only after a first prompt; saving before that throws,
                        // and the catch below tells of it.
                        csession.SaveSession(this.sfdconvsavetofile.FileName); 
                        MessageBox.Show("CaldeVel\r\n\r\nConversatia curenta a fost salvata in fisierul:\r\n\r\n" +
                            this.sfdconvsavetofile.FileName, "Conversatie", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("CaldeVel\r\n\r\nConversatia curenta nu a putut fi salvata:\r\n\r\n" + exc.Message, "Conversatie",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void miaban_Click(object sender, EventArgs e)
        {
            // The default button is No, so pressing Enter in the dialog does not close the
            // program.
            if (MessageBox.Show("Confirmati inchiderea programului?", "Confirmare",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                if (ch.Messages != null)
                {
                    ch.Messages.Clear();
                }
                // The context is released before the model whose weights it was built from, as in
                // loadmodel.
                if (context != null)
                {
                    context.Dispose();
                }
                if (model != null)
                {
                    model.Dispose();
                }
                Application.Exit();
            }
        }
    }
}
