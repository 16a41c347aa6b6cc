/*
 * Serializable event entry returned by getProbableEvents. Each entry carries a name, a category
 * and order number under three separate orderings, and an nrDone count.
 */
using System;

namespace NetRpcLib
{
  [Serializable]
  public class ProbableEvent
  {
    public String eventName;
    public String abcCategory;
    public int abcOrderId;
    public String one23Category;
    public int one23OrderId;
    public String userCategory;
    public int userOrderId;
    public String docParam;
    public String tag;
    public String route;
    public String toggleEvent;
    public String autoEvent;
    public int nrDone;
  }
}
