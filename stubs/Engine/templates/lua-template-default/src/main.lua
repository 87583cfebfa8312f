-- Engine stand-in template: the Lua entry point of HelloSolnoria.
local function main()
    print("HelloSolnoria starts with resources/MainScene.csd")
end

main()
