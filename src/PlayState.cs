/*
 * Play button states; Update is zero, the default for an unassigned field.
 */
namespace VelraDex;

public enum PlayState { Update, Updating, Ready, Maintenance }
