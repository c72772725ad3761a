/*
 * Carries a user name, password and domain for a report viewer's server credentials, and the
 * constructor stores the three values as given.
 */
using System;
using Microsoft.Reporting.WebForms;

public class CustomReportCredentials : IReportServerCredentials
{
    private string _UserName;
    private string _PassWord;
    private string _DomainName;

    public CustomReportCredentials(string UserName, string PassWord, string DomainName)
    {
        _UserName = UserName;
        _PassWord = PassWord;
        _DomainName = DomainName;
    }
}
