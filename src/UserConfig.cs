using System.IO;
using System;
using System.Text;
using UnityEngine;

public class UserConfig : Singleton<UserConfig>
{
    private readonly string configFileName = "account.dat";

    [Serializable]
    public struct AccountData
    {
        public string userName;
        public string passWord;
    }

    public void SaveAccount(string name, string pwd)
    {
        AccountData accountData = new AccountData();
        accountData.userName = name;
        // The password is kept only when the login window is to remember it.
        accountData.passWord = PlayerPrefs.GetInt("isRemember") == 1 ? pwd : string.Empty;
        try
        {
            using (Stream writeFile = File.Open(PathUtil.persistentDataPath + configFileName, FileMode.Create, FileAccess.Write))
            using (BinaryWriter writer = new BinaryWriter(writeFile, Encoding.UTF8))
            {
                // BinaryWriter writes each string with a length prefix, and writing null would
                // throw, so null becomes empty; the order of userName then passWord must match the
                // reads in LoadAccount.
                writer.Write(accountData.userName ?? string.Empty);
                writer.Write(accountData.passWord ?? string.Empty);
                Debuger.Log("保存帐号密码");
            }
        }
        catch
        {
            // A failed save is only logged, so the caller is not told and any earlier file may be
            // gone.
            Debuger.Log("SaveAccount error");
        }
    }

    public AccountData LoadAccount()
    {
        AccountData accountData = new AccountData();

        try
        {
            // If the file is missing, OpenOrCreate creates it empty, and the first ReadString then
            // throws at end of stream, ending up in the catch below.
            using (Stream readFile = File.Open(PathUtil.persistentDataPath + configFileName, FileMode.OpenOrCreate, FileAccess.Read))
            using (BinaryReader reader = new BinaryReader(readFile, Encoding.UTF8))
            {
                accountData.userName = reader.ReadString();
                accountData.passWord = reader.ReadString();
                Debuger.Log("读取帐号密码");
            }
        }
        catch (System.Exception)
        {
            Debuger.Log("LoadAccount error");
            // After any read failure both fields are empty strings rather than null, so callers
            // can use them without null checks.
            accountData.userName = string.Empty;
            accountData.passWord = string.Empty;
        }

        return accountData;
    }
}
