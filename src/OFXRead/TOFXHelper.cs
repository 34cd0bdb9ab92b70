/*
 * Reads an OFX bank statement line by line and collects each STMTTRN block into a list of
 * transactions holding posted date, amount and the longer of the MEMO or NAME text. ReadFile feeds
 * every trimmed line to ProcessLine. ProcessLine uses a section flag and a current-transaction
 * field to track whether it is inside a block, so lines must arrive in file order. Bad dates and
 * amounts become default values instead of exceptions. Transactions pile up across calls because
 * the list is never cleared.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Globalization;

using sr;
using sr.Data;
using landanix.Tools;
using landanix.Tools.StringConverter;
using landanix.Tools.DateTimeTools;
using Options;

using DevExpress.XtraEditors;
using System.Collections.Generic;


namespace OFXRead
{
public  class OFXTransaction
{
  public DateTime TrnDate;
  public double Amount;
  public string Description = "";
}

public class ImportOFX
{
  public bool ReadFile(string AFileName)
  {
    // A missing file throws, but an open failure only shows a message and returns false.
    if (!File.Exists(AFileName))
      throw new Exception("ofxReadFile: Import File does not exist."); 
    StreamReader sr = null;
    try
    {
      sr = new StreamReader(AFileName);
    }
    catch (Exception E)
    {
      MessageBox.Show("Cannot open the import file.\r\n" + E.Message);
      return false;
    }
    try
    {
      // Peek returns -1 at end of stream, ending the loop.
      while (sr.Peek() >= 0)
      {
        string s = sr.ReadLine().Trim();
        ProcessLine(s);
      }
      return true;
    }
    finally
    {
      sr.Close();
    }
  }
  /*
    <STMTTRN> 
    <TRNTYPE>DEBIT 
    <DTPOSTED>20080418000000[8:EST] 
    <TRNAMT>-200.00
    <FITID>929 
    <MEMO>Transfer to Unknown                  
    <EXTDNAME>Transfer to Unknown              
    </STMTTRN> 
    <STMTTRN> 
    <TRNTYPE>DEBIT 
    <DTPOSTED>20080429000000[8:EST] 
    <TRNAMT>-309.53
    <FITID>1169 
    <MEMO>03853194 EFT PURCHASE         
    <EXTDNAME>EFT PURCHASE             
    </STMTTRN> 
  */

  private bool _TransactionSection = false;
  private OFXTransaction _OFXTransaction;
  protected List<OFXTransaction> _OFXTransactions = new List<OFXTransaction>();
  public List<OFXTransaction> OFXTransactions
  {
    get { return _OFXTransactions; }
    set {  _OFXTransactions = value; }
  }
  /// <summary>
  /// Block tags must match a whole trimmed line exactly, and field lines outside a block are
  /// ignored.
  /// </summary>
  private void ProcessLine(string ALine)
  {
    if (ALine.Length == 0)
      return;
    if ((!_TransactionSection) && ALine.CompareTo("<STMTTRN>") == 0)
    {
      _TransactionSection = true;
      _OFXTransaction = new OFXTransaction();
      return;
    }
    if (_TransactionSection && ALine.CompareTo("</STMTTRN>") == 0)
    {
      _TransactionSection = false;
      _OFXTransactions.Add(_OFXTransaction);
      return;
    }
    if (!(_TransactionSection))
      return;
    string S="";
    // A closing tag is cut off, so "<TRNAMT>-200.00</TRNAMT>" becomes "<TRNAMT>-200.00".
    if (ALine.Contains("</"))
      ALine = ALine.Remove(ALine.IndexOf("</"));
  
    if (ALine.Contains("<DTPOSTED>"))
    {
      _OFXTransaction.TrnDate = ExtractDate(ALine);
      return;
    }
    if (ALine.Contains("<TRNAMT>"))
    {
      _OFXTransaction.Amount = ExtractAmount(ALine);
      return;
    }
    if (ALine.Contains("<MEMO>") || ALine.Contains("<NAME>"))
    {
      S = ExtractDescription(ALine);
      // Strictly longer wins, so on equal length the first of MEMO or NAME stays.
      if (S.Length > _OFXTransaction.Description.Length)
        _OFXTransaction.Description = S;
      return;
    }
  }
  private string ExtractDescription(string ALine)
  {
    // Only the text between the first and second '>' is kept.
    string[] parts = ALine.Split('>');
    if (parts.Length < 2)
      return "";
    return parts[1];
  }
  private double ExtractAmount(string ALine)
  {
    
    string[] parts;
    try
    {
      parts = ALine.Split('>');
      if (parts.Length < 2)
        return 0;
      // Invariant culture reads "-309.53" with a dot as the decimal point on any locale; a parse
      // failure returns 0.
      return double.Parse(parts[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
    }
    catch (Exception)
    {
      return 0;
    }
  }
  private DateTime ExtractDate(string ALine)
  {
    string[] parts;
    try
    {
      parts = ALine.Split('>');
      if (parts.Length < 2)
        return DateTime.MinValue;
      // The whole text after the tag is passed, including any time or zone suffix; any failure
      // gives DateTime.MinValue.
      return TDateTimeTools.yyyymmddToDate(parts[1]);
    }
    catch (Exception)
    {   
      return DateTime.MinValue;
    }
  }
  
  public delegate void TWriteMessage(string message);
  public event TWriteMessage OnWriteMessage;
  protected void WriteMessage(string AMessage)
  {
    if (OnWriteMessage != null)
      OnWriteMessage(AMessage);
  }
}
  
}
