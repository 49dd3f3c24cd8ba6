/*
 * Access-pass check outcomes; Ok is zero, so a default value reads as Ok.
 */
namespace VelraDex;

public enum PaseEstado { Ok, Falta, Negado, SinRed }
