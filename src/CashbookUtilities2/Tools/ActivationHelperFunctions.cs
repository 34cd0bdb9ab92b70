/*
 * Checks licence activation through a new activation object on each call, copies the result and
 * expiry date onto an ILicenseDescriptor, and warns the user in message boxes.
 * InitialiseActivation runs ProcessActivation first and only checks for a nearing expiry when
 * activation succeeded. CheckActivated only reads the flag that ProcessActivation set, so
 * ProcessActivation must have run before it. ReportApplicationExecution serialises the
 * registration details to JSON and posts them, ignoring any failure.
 */
using System;
using System.Windows.Forms;
using CashbookUtilities2.Interfaces;
using Newtonsoft.Json;
using NSCLActivation;
using landanix.Activation;

namespace CashbookUtilities2.Tools;

public static class ActivationHelperFunctions
{
    public static void InitialiseActivation(this ILicenseDescriptor licenseDescriptor)
    {
        ProcessActivation(licenseDescriptor, true);

        // The expiry check builds its own activation object rather than reusing the one from
        // ProcessActivation.
        if (licenseDescriptor.IsActivated) 
            IsCloseToExpiryDate();
    }

    public static bool CheckActivated(this ILicenseDescriptor licenseDescriptor)
    {
        if (licenseDescriptor.IsActivated) return true;

        // The warning shows the demo limit of 75 alongside the running export count held in
        // GlobalState.
        MessageBox.Show($"Your application has not been registered yet or has expired and will work in DEMO Mode.\r\n\r\nYou will be allowed to export up to {75} transactions to Pastel.\r\nTo date you have exported {GlobalState.NumberOfTransactionsExported} transactions.\r\n\r\nTo register your application, please visit our website at www.evreza.example for more information.\r\n\r\nYour computer's date is {DateTime.Today.ToShortDateString()}. Please make sure that this date is today's date.\r\n\r\n",
            "Registration", MessageBoxButtons.OK, MessageBoxIcon.Warning);

        return false;
    }

    public static void ProcessActivation(this ILicenseDescriptor licenseDescriptor, bool testActivationDetails)
    {
        TProcessActivation activation = ProcessActivationFactory.New();
        licenseDescriptor.IsActivated = activation.DoActivation(testActivationDetails);
        // A successful activation resets the exported-transaction count, which is the count the
        // demo warning reports.
        if (licenseDescriptor.IsActivated) GlobalState.NumberOfTransactionsExported = 0;
        // The expiry date is copied whether or not activation succeeded.
        licenseDescriptor.ExpirationDate = activation._Activation.ExpirationDate;
    }

    public static void IsCloseToExpiryDate()
    {
        TProcessActivation activation = ProcessActivationFactory.New();
        if (activation.LessThanDaysToExpiry(30))
            MessageBox.Show($"Your application is within {30} days of expiry.\r\n\r\nTo register your application, please visit our website at www.evreza.example for more information.\r\n\r\nYour computer's date is {DateTime.Today.ToShortDateString()}. Please make sure that this date is today's date.\r\n\r\n",
                "Registration", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
    }

    public static RegistrationDescriptor GetRegistrationDescriptor()
    {
        TProcessActivation activation = ProcessActivationFactory.New();
        return activation.GetRegistrationDescriptor();
    }

    public static void ReportApplicationExecution()
    {
        try
        {
            RegistrationDescriptor registrationDescriptor = GetRegistrationDescriptor();
            // A blank or whitespace serial number means nothing is posted.
            if (string.IsNullOrWhiteSpace(registrationDescriptor.SerialNumber)) return;

            const string url = "https://functions.example/api/CbuApplicationExecuted?code=YOUR_FUNCTION_KEY";
            string json = JsonConvert.SerializeObject(registrationDescriptor);

            url.PostJson(json);
        }
        catch
        {
            /* Do not throw an exception if posting fails */
        }
    }
}
