using System;
using System.Windows.Forms;
using System.Threading;

namespace ATW_System
{
    static class Program
    {
        //-> Secondo per il controllo di avvio multiplo del programma
        static Mutex _mutex = null;

        [STAThread]
        static void Main(string[] args)
        {
             
            // This marks the build kind before any form opens, so code that reads it sees the
            // right value.
            Utils._PrjKind = 1; // OPOTOS

            Utils._Status=0;

            // Only the first argument is kept, and Utils._Debug stays unchanged when there are
            // none.
            if(args.Length > 0 )
                Utils._Debug = args[0];

            // Handles Exceptions Not do dealt with Matched try-catch clauses
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            // This catches exceptions from non-UI threads, which the ThreadException handler does
            // not see.
            Thread.GetDomain().UnhandledException += new UnhandledExceptionEventHandler(Program_UnhandledException);

            // handling Multiple program start
            bool createdNew;
            // The mutex is named after the application, so every instance shares it and only the
            // first one gets ownership.
            _mutex = new Mutex(true, Properties.Resources.APP_NAME, out createdNew);
            
            // createdNew is true only when this process created the mutex, so false means
            // another instance already runs.
            if (!createdNew)
                MessageBox.Show("A multiple running is not possible.", Properties.Resources.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            else
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new ATW_Menu_Form());
            }
        }

        //-> Catch for exception not matched in all other case
        private static void Program_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            ShowUnknownError((Exception)e.ExceptionObject);
        }
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            ShowUnknownError(e.Exception);
        }
        
        private static void ShowUnknownError(Exception ex)
        {
            Utils.ShowExceptionMessage(ex);
        }
    }
}
