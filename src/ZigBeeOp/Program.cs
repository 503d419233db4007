/*
 * Application entry point. It sets up Windows Forms, runs the registration check, then opens
 * MainForm. An exception that reaches Main, including the expiry exception thrown by
 * CheckRegistration, is shown in an error box and the program ends.
 */
using System;
using System.Windows.Forms;
using ZigBeeOp;

namespace ZigBeeOp
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // CheckRegistration must finish before MainForm is created. If it throws, the main
                // window never opens.
                CheckRegistration();
                Application.Run(new MainForm());
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        static void CheckRegistration()
        {
            RegisterCheck.Install();
            if (RegisterCheck.CheckFullRegistration())
            {
                return;
            }
            else
            {
                if (RegisterCheck.CheckFullRegistration())
                {
                    return;
                }
                else
                {
                    RegisterForm reg = new RegisterForm();
                    // The program continues only if the registration dialog returns OK or
                    // CheckExpiration returns true. Otherwise the thrown exception reaches Main's
                    // handler.
                    if ((reg.ShowDialog() != DialogResult.OK) && !(RegisterCheck.CheckExpiration()))
                    {
                        throw new Exception(String.Format("Evaluation Version Expired! Build {0}",
                            HelpFunction.GetBuildVersion()));
                    }
                }
            }
        }
    }
}
