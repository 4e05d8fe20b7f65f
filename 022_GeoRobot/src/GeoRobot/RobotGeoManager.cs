/*
 * Holds one connection to the Robot application through the RobotOM interfaces and offers guarded
 * operations on it: supports, selection, pile checks, message boxes, language, units, view refresh
 * and the window. A static instance is created on first use through GetThis or replaced through
 * GetNewThis, and the constructor both connects and records in the shared RobotGeoData whether the
 * application is visible. Most methods check the stored application reference and do nothing, or
 * return 0, -1, false or an empty result, when there is no connection. Pile selection state lives
 * in RobotGeoData.GetThis.Piles, which is read and written back element by element. Dispose clears
 * both the reference and the static instance, so the next GetThis connects again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RobotOM;
using System.Windows;
using GeoRobot.Resource;

namespace GeoRobot
{
  public class RobotGeoManager : IDisposable
  {
    /// <summary>
    /// Shared instance behind GetThis, GetNewThis and RobotGeoAplication; Dispose sets it back to
    /// null.
    /// </summary>
    static RobotGeoManager aRobotGeoManager;
    IRobotApplication robotApplicationClass;
    private RobotGeoManager()
    {
      // A null result leaves the manager disconnected, which is the state the guarded methods
      // below test for.
      robotApplicationClass = (IRobotApplication)RobotConnection.Connection(false);
      // IsActiveRobot is true only when connected and Visible is nonzero, and it is rewritten on
      // every construction, so GetNewThis refreshes it.
      RobotGeoData.GetThis.IsActiveRobot = robotApplicationClass != null && robotApplicationClass.Visible != 0;
    }

    public static RobotGeoManager GetThis
    {
      get
      {
        if (aRobotGeoManager == null)
        {
          // Connects on first access, or on the first access after Dispose has cleared the field.
          aRobotGeoManager = new RobotGeoManager();
        }
        return aRobotGeoManager;
      }
    }
    public static RobotGeoManager GetNewThis
    {
      get
      {
        // Builds a new manager and reconnects on every access; references taken earlier still
        // point to the replaced instance.
        aRobotGeoManager = new RobotGeoManager();
        return aRobotGeoManager;
      }
    }
    public RobotOM.IRobotApplication RobotGeoAplication
    {
      get
      {
        // Reads the connection of the static instance, not this object's own field.
        return aRobotGeoManager.robotApplicationClass;
      }
    }
    public bool IsRobotConnected
    {
      get
      {
        if (robotApplicationClass != null) return true;
        return false;
      }
    }
    public double GetRobotVersion()
    {
      if (robotApplicationClass != null)
        return robotApplicationClass.Version;
      // 0 stands in for the version when disconnected; ShowConnectionMessageBox formats whatever
      // this returns.
      return 0;
    }
    public void SetToRobotGeoData()
    {
      if (robotApplicationClass != null)
        SelectedBar.SetToRobotGeoData(robotApplicationClass);
    }
    public bool PrepareToSelectePile()
    {
      bool isCorrectSelection = false;
      if (robotApplicationClass != null)
      {
        isCorrectSelection = RobotGeoData.GetThis.PrepareToSelectePile();
      }
      return isCorrectSelection;
    }
    public void SetSelectionPile(int pileID)
    {
      RobotGeoPile pile;
      // Only indices below the pile count are accepted, and only while connected.
      if (pileID < RobotGeoData.GetThis.Piles.Count() &&
        robotApplicationClass != null)
      {
        // The pile is changed on a local and stored back by index, so the change reaches the list
        // even if RobotGeoPile is a value type.
        pile = RobotGeoData.GetThis.Piles[pileID];
        pile.IsSelectedForCalculation = true;
        RobotGeoData.GetThis.Piles[pileID] = pile;
      }
    }
    public void DeSelectedUserBars()
    {
      if (robotApplicationClass != null)
        SelectedBar.DeSelectedUserBar(robotApplicationClass);
    }
    public int SetSupport(RobotGeoPile pile, double offsetZ, double kxx, double kxy, double kz, int hx, int hy, int hz, double alfa, double beta, double gamma)
    {
      if (robotApplicationClass != null)
        return RoborSupport.Set(robotApplicationClass.Project.Structure, pile, offsetZ,
          kxx, kxy, kz, hx, hy, hz, alfa, beta, gamma);
      // -1 tells the caller there was no connection; otherwise the id comes from RoborSupport.Set.
      return -1;
    }
    public int SetSupport(int pileID, double x, double y, double z, double kxx, double kxy, double kz, int hx, int hy, int hz, double alfa, double beta, double gamma)
    {
      if (robotApplicationClass != null)
        return RoborSupport.Set(robotApplicationClass.Project.Structure, pileID, x, y, z,
          kxx, kxy, kz, hx, hy, hz, alfa, beta, gamma);
      return -1;
    }
    public void SetHorizontalSupport(RobotGeoPile pile, double kp)
    {
      if (robotApplicationClass != null)
        RoborSupport.SetHorizontal(robotApplicationClass.Project.Structure, pile, kp);
    }
    public void DeleteSupport(int barId)
    {
      if (robotApplicationClass != null)
        RoborSupport.DeleteSupports(robotApplicationClass.Project.Structure, barId);
    }
    public void CopySupport(int nodeId, double dx, double dy, double dz)
    {
      if (robotApplicationClass != null)
        RoborSupport.CopySupport(robotApplicationClass.Project.Structure, nodeId, dx, dy, dz);
    }
    public void CopySupport(List<int> nodesID, List<Point> moveVectors)
    {
      if (robotApplicationClass != null)
        RoborSupport.CopySupport(robotApplicationClass.Project.Structure, nodesID, moveVectors);
    }
    public void CopySelectedSupport(double dx, double dy, double dz)
    {
      if (robotApplicationClass != null)
        RoborSupport.CopySelectedSupport(robotApplicationClass.Project.Structure, dx, dy, dz);
    }
    public void SelectingSupportByID(List<int> supportsID)
    {
      // A null or empty id list is skipped without calling into Robot.
      if (robotApplicationClass != null && supportsID != null && supportsID.Count > 0)
        RoborSupport.SelectingSupportByID(robotApplicationClass.Project.Structure, supportsID);
    }
    public void DeSelectAll()
    {
      if (robotApplicationClass != null)
        RoborSupport.DeSelectAll(robotApplicationClass.Project.Structure);
    }
    public void DeSelect(RobotObjectType robotObjectType)
    {
      if (robotApplicationClass != null)
        RoborSupport.DeSelect(robotApplicationClass.Project.Structure, robotObjectType);
    }
    public void UnselectPileIfSlopeIsTooLarge()
    {
      if (!RobotGeoData.GetThis.IsSelectedData)
        return;

      // Indices are collected first and changed in a second pass, so the collection is not written
      // while it is being enumerated.
      int index = 0;
      List<int> pileID = new List<int>();
      foreach (var item in RobotGeoData.GetThis.Piles)
      {
        if (item.IsSelectedForCalculation)
        {
          // Piles whose vertical share of their length is under one half are deselected: vertical
          // 3 and length 10 give 0.3 and the pile is dropped, while vertical 8 and length 10 give
          // 0.8 and it is kept.
          if(item.VerticalLength() / item.Length() < 0.5)
            pileID.Add(index);
        }
        index++;
      }

      foreach (var id in pileID)
      {
        var pile = RobotGeoData.GetThis.Piles[id];
        pile.IsSelectedForCalculation = false;
        RobotGeoData.GetThis.Piles[id] = pile;
      }
    }
    public void ShowPiterConnectionMessageBox()
    {
      string caption = string.Empty;
      // When Robot is missing or hidden the caption stays empty and an empty message box is shown.
      if (robotApplicationClass != null && robotApplicationClass.Visible != 0)
      {
        if (RobotGeoData.GetThis.IsActiveRobot)
        {
          int pileId = -1;
          foreach (var item in RobotGeoData.GetThis.Piles)
          {
            if (item.IsSelectedForCalculation)
            {
              pileId = item.Id;
              break;
            }
          }
          // Only the first selected pile is reported, and a selected pile with Id 0 falls through
          // to the incorrect-selection text.
          if (pileId > 0)
          {
            caption += string.Format(RobotGeoStrings.PilesHaveNo, Environment.NewLine,
              string.Format(RobotGeoStrings.RobotAnalysisPileNo, pileId));
          }
          else
          {
            caption += string.Format(RobotGeoStrings.RobotNotCorrectSelectionGroup, Environment.NewLine);
          }
        }
        else
        {
          // Reached when the window is visible now but IsActiveRobot, set at construction, is
          // false.
          caption += string.Format(RobotGeoStrings.RobotVersionError, Environment.NewLine,
            RobotGeoStrings.RobotNotSelected);
        }
      }
      MessageBox.Show(caption, RobotGeoStrings.PopupInformation, MessageBoxButton.OK,
        MessageBoxImage.Asterisk);
    }
    public void ShowConnectionMessageBox()
    {
      string caption = string.Empty;
      bool isActive = robotApplicationClass != null && robotApplicationClass.Visible != 0;
      // The caption always starts with either the active text and version or the not-active text.
      caption += isActive
        ? string.Format(RobotGeoStrings.RobotActive, GetRobotVersion())
        : RobotGeoStrings.RobotNotActive;
      if (isActive)
      {
        if (RobotGeoData.GetThis.IsSelectedData)
        {
          // Becomes true as soon as any pile, selected or not, has a section that passes the
          // check.
          bool correctSection = false;
          foreach (var item in RobotGeoData.GetThis.Piles)
          {
            RobotGeoSection section = item.CrossSection;
            if (section.IsCorrectSectionForCalculationPile())
            {
              correctSection = true;
              break;
            }
          }
          string striptCrossSection = RobotGeoStrings.RobotAddShell;
          // The arguments are the data's own text, the shell hint and the section result as True
          // or False.
          caption += string.Format(RobotGeoStrings.RobotAnalysisNo, RobotGeoData.GetThis.ToString(),
            striptCrossSection, correctSection.ToString());

          string selectedPiles = string.Empty;
          foreach (var item in RobotGeoData.GetThis.Piles)
          {
            if (item.IsSelectedForCalculation)
            {
              // Each match overwrites selectedPiles, so the caption gets only the Id of the last
              // selected pile, with a leading space.
              selectedPiles = " " + item.Id.ToString();
            }
          }
          caption += string.Format("{0}", selectedPiles);
        }
        else caption += string.Format(string.Empty, new object[0]);
      }

      MessageBox.Show(caption, RobotGeoStrings.PopupInformation, MessageBoxButton.OK,
        MessageBoxImage.Asterisk);
    }

    /// <summary>
    /// GetLanguage maps these values to the IRobotLanguage values it asks Robot for.
    /// </summary>
    public enum LanguageEnum
    {
      RegionalSettings,
      WorkingLanguage,
      PrintoutLanguage
    }

    public enum RobotObjectType
    {
      Bar,
      Case,
      Famyly,
      FineElement,
      Geometry,
      Object,
      Panel,
      Uudefined,
      Volume,
      Node,
      All
    }

    public int GetLanguage(LanguageEnum languageEnum)
    {
      int language = 0;
      // This default matters only if no branch runs, which happens only when disconnected, and
      // then the value is unused.
      IRobotLanguage r = IRobotLanguage.I_L_WORK;
      LanguageEnum enu = languageEnum;
      if (robotApplicationClass != null)
      {
        switch (enu)
        {
          case LanguageEnum.WorkingLanguage:
            r = IRobotLanguage.I_L_WORK;
            break;
          case LanguageEnum.PrintoutLanguage:
            r = IRobotLanguage.I_L_PRINTOUT;
            break;
          // RegionalSettings, and any other value, maps to the regional language.
          default:
            r = IRobotLanguage.I_L_REGIONAL;
            break;
        }
        language = robotApplicationClass.Kernel.Preferences.GetLanguage(r);
      }
      // 0 is returned when there is no connection.
      return language;
    }
    /// <summary>
    /// ru-RU, pl-PL or en-US culture
    /// </summary>
    /// <param name="languageEnum"></param>
    /// <returns></returns>
    public string GetLanguageAsCultureName(LanguageEnum languageEnum)
    {
      string model = string.Empty;
      int language = 0;
      // Checks the static instance's connection and then queries through this instance.
      if (GetThis.RobotGeoAplication != null)
        language = GetLanguage(languageEnum);
      // Any code other than the three handled here, including 0 from a missing connection, falls
      // back to en-US.
      if (language == 33)
      {
        model = "en-US";
      }
      else if (language == 44)
      {
        model = "pl-PL";
      }
      else if (language == 48)
      {
        model = "ru-RU";
      }
      else model = "en-US";

      return model;
    }
    /// <summary>
    /// Unlike most members, this passes the connection on without a null check.
    /// </summary>
    public void GetStaticUnits() => RobotGeoStaticUnit.GetData(robotApplicationClass);
    /// <summary>
    /// Also unguarded; RobotGeoUnit receives whatever connection is stored, null included.
    /// </summary>
    public RobotGeoUnit GetUnits() => new RobotGeoUnit(robotApplicationClass);
    public void Refresh()
    {
      if (robotApplicationClass != null)
      {
        // Asks the project's view manager to redraw, so changes to supports or selection become
        // visible.
        IRobotViewMngr robotViewMngr = robotApplicationClass.Project.ViewMngr;
        robotViewMngr.Refresh();
      }
    }

    public void MinimalizeWindow()
    {
      if (robotApplicationClass != null)
      {
        // Minimizes the Robot application window.
        robotApplicationClass.Window.State = IRobotWindowState.I_WS_MINIMIZE;
      }
    }
    public void Dispose()
    {
      // Only references are dropped; nothing is called on the application, and a later GetThis
      // builds a fresh manager.
      this.robotApplicationClass = null;
      aRobotGeoManager = null;
    }
  }
}
