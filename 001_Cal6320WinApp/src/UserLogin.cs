/*
 * Holds user login records in memory: UserLogin carries a name, password and login type, and
 * UserLoginTable keys these records by name in a Hashtable.
 */
namespace Cal6320WinApp {
  using System;
  using System.Collections;
  //Used to store user log-in information in memory
  public class UserLogin {

    //Private Members
    private string            myName;
    private string            myPassword;
    private UserLoginType     myType;

    //Public Interfaces
    public string Name {
      get {return myName;}
      set {myName=value;}
    }
    public string Password {
      get {return myPassword;}
      set {myPassword=value;}
    }
    public UserLoginType Type {
      get {return myType;}
      set {myType=value;}
    }
    public UserLogin() {
    }
    public UserLogin(string name, string password, UserLoginType type) {
      myName=name;
      myPassword=password;
      myType=type;
    }
  }

  public class UserLoginTable {

    //Private Members
    private Hashtable     myList;

    //Public Interfaces
    public Hashtable List {
      get {return myList;}
      set {myList=value;}
    }

    //The Constructor
    public UserLoginTable () {
      myList=new Hashtable();
      // The table starts with three entries whose key, name and password are the same string;
      // Hashtable.Add throws on a duplicate key, so adding another entry under one of these names
      // fails.
      myList.Add("Factory", new UserLogin("Factory", "Factory", UserLoginType.Factory));
      myList.Add("MeterShop", new UserLogin("MeterShop", "MeterShop", UserLoginType.MeterShop));
      myList.Add("Installer",new UserLogin("Installer", "Installer", UserLoginType.Installer));
    }
  }
}
