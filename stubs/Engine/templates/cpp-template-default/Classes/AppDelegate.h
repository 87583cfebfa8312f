// Engine stand-in template: the game's application.
#pragma once
#include "solnoria.h"

class AppDelegate : public solnoria::Application
{
public:
    bool applicationDidFinishLaunching() override;
};
