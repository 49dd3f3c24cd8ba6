/*
 * Sign-in outcome codes; Ok is value zero, so an unset variable reads as Ok.
 */
namespace VelraDex;

public enum LoginResultado { Ok, Credenciales, Bloqueada, Demasiados, Hora, SinRed, Error }
