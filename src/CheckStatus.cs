/*
 * Outcome levels for a system check; an unassigned value defaults to Ok (zero).
 */
namespace VelraDex;

public enum CheckStatus { Ok, Warn, Fail }
