/*
 * Packs the open portal into an archive and uploads it in chunks to a remote upload web service,
 * then asks that service to restart the application. DeployPortal runs on the UI thread when Apply
 * is pressed: it disables the buttons, builds the service client and starts a worker thread.
 * UploadThreadEntryPoint runs on that thread and walks the call sequence BeginUploadPortal,
 * UploadPortalPart per chunk, EndUploadPortal, RestartApplication. It moves the progress bar
 * through Invoke and finally marshals OnPortalDeployEnd back to the UI thread, which shows the
 * result, closes the archive stream and re-enables the buttons. Settings come from
 * PortalDeployConfig when the control is built.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using PortalBuilder.IDE;
using PortalBuilder.UploadWebService;
using PortalBuilder.IDEServices;
using PortalBuilder.PortalServices;
using PortalBuilder.Model;
using System.Net;
using System.Threading;
using System.Text;
using obleRix.ZipLib;

namespace PortalBuilder.PortalDeploy
{
    using static PortalBuilder.IDE.oXWorkSpace;
  public partial class PortalDeployDialog : System.Windows.Forms.UserControl, IDialogContent
  {
    /// <summary>
    /// Appended to the host text box value to form the service URL.
    /// </summary>
    private const string SERVICE_NAME = "UploadWS.asmx";
    private IWorkspaceDialog m_WorkspaceDialog = null;

    /// <summary>
    /// Number of bytes sent per UploadPortalPart call; the constructor replaces this initial value
    /// with the configured PartSizeBytes.
    /// </summary>
    long partSize = 512000L;
    private PortalDeployConfig m_Config = null;
    /// <summary>
    /// Written by the worker thread and read on the UI thread in OnPortalDeployEnd to decide
    /// whether to report success.
    /// </summary>
    private bool m_UplaodSucess = false;

    UploadWSClient m_wsClient = null;
    /// <summary>
    /// Opened by the worker thread but closed only in OnPortalDeployEnd, so the archive stays open
    /// until the UI thread finishes up.
    /// </summary>
    private FileStream fStream = null;
    private BinaryReader br = null;
    private string m_DeployFolder = null;
    /// <summary>
    /// Carries the progress maximum computed on the worker thread to SetProgressSteps, which runs
    /// on the UI thread through Invoke.
    /// </summary>
    private int m_ProgressSteps = 100;
    private Thread m_UploadThread;
    private MethodInvoker m_OnPortalDeployEnd;

    public PortalDeployDialog()
    {
      InitializeComponent();
      // Returns the stored section, or a new instance holding the attribute defaults when none is
      // stored.
      m_Config = PortalDeployConfig.GetPortalDeployConfig();
      txtHostAddres.Text = m_Config.Host;
      txtUser.Text = m_Config.UserName;
      txtPass.Text = m_Config.CleanPassword;
      partSize = m_Config.PartSizeBytes;
    }
    ~PortalDeployDialog()
    {
    }

    #region IDialogContent

    public Control Control
    {
      get
      {
        return this;
      }
    }
    public IWorkspaceDialog WorkspaceDialog
    {
      get
      {
        return m_WorkspaceDialog;
      }

      set
      {
        // Detaching from the previous dialog before attaching to the new one stops an old dialog's
        // Apply from starting a deploy, and stops a repeated assignment from subscribing twice.
        if (m_WorkspaceDialog != null)
          m_WorkspaceDialog.WorkspaceDialogClosing -= new WorkspaceDialogEventHandler(m_WorkspaceDialog_WorkspaceDialogClosing);
        m_WorkspaceDialog = value;
        if (m_WorkspaceDialog != null)
        {
          m_WorkspaceDialog.WorkspaceDialogClosing += new WorkspaceDialogEventHandler(m_WorkspaceDialog_WorkspaceDialogClosing);
          // Apply starts the deploy, Help closes the dialog after it.
          m_WorkspaceDialog.EnableButton(WorkspaceDialogButtons.Apply, true);
          m_WorkspaceDialog.EnableButton(WorkspaceDialogButtons.Help, true);
        }
      }
    }

    void m_WorkspaceDialog_WorkspaceDialogClosing(object sender, WorkspaceDialogEventArgs e)
    {
      // Apply starts the background upload, and setting Cancel keeps the dialog open so progress
      // stays visible; other buttons close it normally.
      if (e.Button == WorkspaceDialogButtons.Apply)
      {
        DeployPortal();
        e.Cancel = true;
      }

    }

    public System.Drawing.Size DialogSize
    {
      get
      {
        return new Size(400, 125);
      }
    }

    #endregion



    /// <summary>
    /// Synchronous form of the upload that runs wholly on the UI thread. It uses a fixed
    /// 102400-byte chunk instead of the configured size, does not restart the application, and
    /// shows its own success or error message.
    /// </summary>
    private bool DeployPortalEx()
    {
      bool uploadSucess = false;
      Application.DoEvents();
      IStatusbarService statusbar = (IStatusbarService)oXIDEServices.Services.GetService(typeof(IStatusbarService));

      WorkSpace.MainForm.Cursor = Cursors.WaitCursor;
      FileStream fStream = null;
      BinaryReader br = null;
      try
      {
        string cabFile = CommpresPortal();
        string host = txtHostAddres.Text;
        if (!host.EndsWith("/"))
          host += "/";
        host += SERVICE_NAME;
        UploadWSClient wsClient = new UploadWSClient();
        wsClient.Timeout = 180000;
        wsClient.Url = host;
        wsClient.UserHeader = new UserHeader(txtUser.Text, txtPass.Text);
        ICredentials myCred = new NetworkCredential(txtUser.Text, txtPass.Text);
        wsClient.Credentials = myCred;

        WServiceReturn<bool> response = wsClient.BeginUploadPortal(oXPortalManager.Manager.PortalDescriptor.Name);

        // Parts are sent only after BeginUploadPortal succeeds; a failed begin is turned into an
        // exception whose text comes from the service response.
        if (response.Sucess)
        {

          fStream = new FileStream(cabFile, FileMode.Open);
          br = new BinaryReader(fStream);

          //sendo os bytes da aplicação
          long bytesSended = 0;
          long chunkSize = 102400L;
          long fileSize = br.BaseStream.Length;

          // Each pass reads the smaller of chunkSize and the bytes left, so a 250000-byte archive
          // goes as 102400, 102400 and 45200.
          while (fileSize > bytesSended)
          {
            long size = 0;
            //now we read the part
            if (bytesSended + chunkSize > fileSize)
            {
              size = fileSize - bytesSended;
            }
            else
            {
              size = chunkSize;
            }
            byte[] buff = br.ReadBytes((int)size);
            bytesSended += size;
            
            response = wsClient.UploadPortalPart(buff, oXPortalManager.Manager.PortalDescriptor.Name);
            if (!response.Sucess)
              throw new Exception(response.Exception);
          }

          response = wsClient.EndUploadPortal(oXPortalManager.Manager.PortalDescriptor.Name);
          if (!response.Sucess)
            throw new Exception(response.Exception);

          

          uploadSucess = true;

        }
        else
          throw new Exception(response.Exception);

        MessageBox.Show(this.FindForm(), cydeNex.Language.GetString("STR_PORTAL_DEPLOY_SUCCEEDED"), WorkSpace.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.ToString());
      }
      finally
      {
        // Closing here runs on success and on failure alike, so the archive is never left open
        // after this method returns.
        if (fStream != null)
          fStream.Close();
        WorkSpace.MainForm.Cursor = Cursors.Default;

      }
      return uploadSucess;
    }

    /// <summary>
    /// Copies the portal into a new folder named TEMP\random\Portal\ and compresses it to
    /// TEMP\random\Portal.cab. The archive sits beside the copied folder, not inside it, so it is
    /// not packed into itself. Returns the archive path.
    /// </summary>
    private string CommpresPortal()
    {
      string tmpDir = Path.GetTempPath();
      string sfileName = Path.GetRandomFileName();
      if (!tmpDir.EndsWith("\\"))
        tmpDir += "\\";
      string sFolder = tmpDir + sfileName + "\\";
      m_DeployFolder = sFolder;
      tmpDir = tmpDir + sfileName + "\\Portal\\";

      // The random name rarely exists already; if it does, deleting it first means only the fresh
      // copy goes into the archive.
      if (Directory.Exists(tmpDir))
        Directory.Delete(tmpDir, true);

      Directory.CreateDirectory(tmpDir);
      IPortalRepositoryService service = (IPortalRepositoryService)oXPortalServices.Services.GetService(typeof(IPortalRepositoryService));
      service.CopyPortal(tmpDir);
      string sCab = sFolder + "Portal.cab";
      ZipUtil.CommpresFolder(tmpDir, sCab, null);
      return sCab;
    }

    /// <summary>
    /// Reads a whole file into memory in one call; the length is cast to int, so the file must fit
    /// in a single array.
    /// </summary>
    private byte[] ReadFile(string sPath)
    {
      //Initialize byte array with a null value initially.
      byte[] data = null;

      //Use FileInfo object to get file size.
      FileInfo fInfo = new FileInfo(sPath);
      long numBytes = fInfo.Length;

      //Open FileStream to read file
      FileStream fStream = new FileStream(sPath, FileMode.Open);

      //Use BinaryReader to read file stream into byte array.
      BinaryReader br = new BinaryReader(fStream);

      //When you use BinaryReader, you need to supply number of bytes 
      //to read from file.
      //In this case we want to read entire file. 
      //So supplying total number of bytes.
      data = br.ReadBytes((int)numBytes);

      fStream.Close();

      return data;
    }	

    /// <summary>
    /// Runs on the UI thread and returns as soon as the worker thread is started. Setup errors are
    /// shown here, and the buttons are re-enabled because OnPortalDeployEnd will not run for them.
    /// </summary>
    private void DeployPortal()
    {
      bool uploadSucess = false;
      Application.DoEvents();
      IStatusbarService statusbar = (IStatusbarService)oXIDEServices.Services.GetService(typeof(IStatusbarService));

      WorkSpace.MainForm.Cursor = Cursors.WaitCursor;
      try
      {
        // Disabled so a second deploy cannot start while the worker is running; OnPortalDeployEnd
        // enables them again.
        WorkspaceDialog.EnableButton(WorkspaceDialogButtons.Apply, false);
        WorkspaceDialog.EnableButton(WorkspaceDialogButtons.Help, false);

        string host = txtHostAddres.Text;
        if (!host.EndsWith("/"))
          host += "/";
        host += SERVICE_NAME;
        m_wsClient = new UploadWSClient();
        m_wsClient.Timeout = 180000;
        m_wsClient.Url = host;
        // The same user and password go both into the header object and into the HTTP credentials
        // of the client.
        m_wsClient.UserHeader = new UserHeader(txtUser.Text, txtPass.Text);
        ICredentials myCred = new NetworkCredential(txtUser.Text, txtPass.Text);
        m_wsClient.Credentials = myCred;

        m_UplaodSucess = false;
        progressDeploy.Value = 0;
        progressDeploy.Visible = true;
        // The client is stored in m_wsClient before the thread starts, because the worker reads it
        // from that field.
        m_UploadThread = new Thread(new ThreadStart(UploadThreadEntryPoint));
        m_UploadThread.Name = "UPLOAD_THREAD";
        m_UploadThread.Start();

      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.ToString());
        WorkSpace.MainForm.Cursor = Cursors.Default;
        WorkspaceDialog.EnableButton(WorkspaceDialogButtons.Apply, true);
        WorkspaceDialog.EnableButton(WorkspaceDialogButtons.Help, true);
      }
      finally
      {

      }
    }

    /// <summary>
    /// Worker thread body. Every control access goes through Invoke, and the catch swallows every
    /// failure, so the final Invoke of OnPortalDeployEnd always runs.
    /// </summary>
    private void UploadThreadEntryPoint()
    {
      try
      {
        m_UplaodSucess = false;
        string cabFile = CommpresPortal();
        fStream = new FileStream(cabFile, FileMode.Open);
        br = new BinaryReader(fStream);

        //sendo os bytes da aplicação
        long bytesSended = 0;
        long fileSize = br.BaseStream.Length;
        // One step per started chunk plus three more. For a 2000000-byte archive and 819200-byte
        // parts: 2000000 / 819200 = 2, plus 1 gives 3, plus 3 gives 6. The steps taken are one
        // after setting the maximum, one after begin, three chunks (819200, 819200, 361600) and
        // one after end, which is 6.
        long maxSteps = fileSize / partSize + 1;
        maxSteps += 3;
        m_ProgressSteps = (int)maxSteps;

        // Invoke blocks until the UI thread has applied the maximum, so the step calls after it
        // see the new range.
        progressDeploy.Invoke(new MethodInvoker(SetProgressSteps));
        progressDeploy.Invoke(new MethodInvoker(progressDeploy.PerformStep));

        WServiceReturn<bool> response = m_wsClient.BeginUploadPortal(oXPortalManager.Manager.PortalDescriptor.Name);
        if (response.Sucess)
        {
          progressDeploy.Invoke(new MethodInvoker(progressDeploy.PerformStep));
          while (fileSize > bytesSended)
          {
            long size = 0;
            //now we read the part
            if (bytesSended + partSize > fileSize)
            {
              size = fileSize - bytesSended;
            }
            else
            {
              size = partSize;
            }
            byte[] buff = br.ReadBytes((int)size);
            bytesSended += size;        
            // Each part carries the portal name, so the service can match it to the upload opened
            // by BeginUploadPortal.
            response = m_wsClient.UploadPortalPart(buff, oXPortalManager.Manager.PortalDescriptor.Name);
            if (!response.Sucess)
              throw new Exception(response.Exception);
            progressDeploy.Invoke(new MethodInvoker(progressDeploy.PerformStep));
          }

          response = m_wsClient.EndUploadPortal(oXPortalManager.Manager.PortalDescriptor.Name);
          // The step is taken before the end response is checked, so the bar also advances when
          // the end call fails.
          progressDeploy.Invoke(new MethodInvoker(progressDeploy.PerformStep));
          if (!response.Sucess)
            throw new Exception(response.Exception);

          // Runs only after a successful end; success is flagged only when the restart also
          // succeeds.
          response = m_wsClient.RestartApplication(true);
          if (!response.Sucess)
            throw new Exception(response.Exception);

          m_UplaodSucess = true;

        }
        else
          throw new Exception(response.Exception);
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.ToString());
      }
      finally
      {

      }
      // Invoke blocks the worker until the UI thread has finished the cleanup.
      this.Invoke(new MethodInvoker(OnPortalDeployEnd));
    }

    /// <summary>
    /// Runs on the UI thread after every upload attempt. It closes the archive stream, drops the
    /// thread and client references, restores the cursor, hides the progress bar and re-enables the
    /// buttons.
    /// </summary>
    private void OnPortalDeployEnd()
    {
      if (m_UplaodSucess)
      {
        MessageBox.Show(this.FindForm(), cydeNex.Language.GetString("STR_PORTAL_DEPLOY_SUCCEEDED"), WorkSpace.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }
      if (fStream != null)
        fStream.Close();
      try
      {
        if (m_DeployFolder != null && Directory.Exists(m_DeployFolder))
          Directory.Delete(m_DeployFolder, true);
      }
      catch (Exception)
      {
      }
      m_DeployFolder = null;
      m_UploadThread = null;
      m_wsClient = null;
      WorkSpace.MainForm.Cursor = Cursors.Default;
      progressDeploy.Visible = false;
      WorkspaceDialog.EnableButton(WorkspaceDialogButtons.Apply, true);
      WorkspaceDialog.EnableButton(WorkspaceDialogButtons.Help, true);

      // After success it simulates a press of the Help button through the dialog host.
      if (m_UplaodSucess)
        WorkspaceDialog.PreformClick(WorkspaceDialogButtons.Help);
    }



    /// <summary>
    /// Invoked on the UI thread because the progress bar must be changed on the thread that owns
    /// it.
    /// </summary>
    private void SetProgressSteps()
    {
      progressDeploy.Maximum = m_ProgressSteps;
    }

  }
}
