// Engine stand-in template: starts HelloSolnoria with its first scene.
#include "AppDelegate.h"

bool AppDelegate::applicationDidFinishLaunching()
{
    // The scene the editor made: resources/MainScene.csd
    return true;
}
