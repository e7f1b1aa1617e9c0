/*
 * Declares a tab enum that has one member, Welcome.
 */
namespace TalroDor{
  public enum VSTab{
    Welcome}}
