/*
 * Holds the scene's serialized lookup tables and object pools for the puzzle board. Sprite and
 * prefab getters search arrays of key and value sets by color, cell type, skill effect or area
 * type, and GetMissionTargetSprite maps mission types onto those lookups. Board cells come from
 * one shared pool in which an inactive cell counts as free: PopCellToIndex and PopSkillCell reuse
 * such a cell or instantiate a new one and register it under the DiscController pivot. Cell
 * effects use a per-color pool that PreloadCellEffect fills and PopCellEffect draws from, each
 * effect turning itself off after 1.5 seconds so it returns to the pool. Gimmick render objects
 * are handed out and returned through the CellRenderManager.
 */
using Assets.Scripts.Application.GameMain.State;
using DG.Tweening;
using Quanonia;
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

namespace Assets.Scripts.Application.GameMain
{
    [Serializable]
    public class GaugeSpriteSet
    {
        public ColorType type;
        public Sprite baseSprite;
        public Sprite barSprite;
        public Sprite dotSprite;
        public Sprite iconSprite;
    }

    public class GameMainResourceManager : MonoBehaviour
    {
        [SerializeField]
        private ColorSpriteSet[] cellSpriteSet;

        [SerializeField]
        private CellTypeSpriteSet[] cellTypeSpriteSet;

        [SerializeField]
        private ColorObjectSet[] cellEffectPrefabSet;

        public CellController GridCellPrefab
        {
            get
            {
                return gridCellPrefab;
            }
        }
        [SerializeField]
        private CellController gridCellPrefab;

        [SerializeField]
        private SkillSprite[] skillSprites;

        [SerializeField]
        private SkillAreaParticlePrefabSet[] skillAreaParticle;

        [SerializeField]
        private SkillEffectParticlePrefabSet[] skillEffectParticle;

        [SerializeField]
        private SkillBGSet[] skillBG;

        [SerializeField]
        private GimmickParticlePrefabSet[] gimmickParticle;

        [SerializeField]
        private CellRenderManager cellRenderManaager;
        
        [SerializeField]
        private IdSpriteSet[] bonusSpriteSet;

        /// <summary>
        /// Returns null when no entry has the type. Several entries may share a type, one per life
        /// value: life 0 gives the first, and a positive life picks the life-th in array order, so
        /// with three Barrier entries life 2 returns the second; a life above the entry count or
        /// below 0 throws IndexOutOfRangeException.
        /// </summary>
        public Sprite GetCellTypeSprite(CellController.CellType type, int life = 0)
        {
            if (!cellTypeSpriteSet.Any((a) => a.cellType == type))
            {
                return null;
            }

            if (life == 0)
            {
                return Array.Find(cellTypeSpriteSet, (a) => a.cellType == type).sprite;
            }
            else
            {
                return Array.FindAll(cellTypeSpriteSet, (a) => a.cellType == type)[life - 1].sprite;
            }
            
        }

        [SerializeField]
        private Sprite comboMissionSprite;
        public Sprite ComboMissionSprite
        {
            get { return comboMissionSprite; }
        }
        [SerializeField]
        private Sprite chainMissionSprite;
        public Sprite ChainMissionSprite
        {
            get { return chainMissionSprite; }
        }

        /// <summary>
        /// Array.Find returns null when no set has the color, so a missing color throws
        /// NullReferenceException; index must also fall within that set's sprite array.
        /// </summary>
        public Sprite GetCellSprite(ColorType type, int index = 0)
        {
            return Array.Find(cellSpriteSet, (a) => a.colorType == type).sprite[index];
        }        

        /// <summary>
        /// Needs an entry for the color in the same way as GetCellSprite.
        /// </summary>
        public GameObject GetCellEffect(ColorType type)
        {
            return Array.Find(cellEffectPrefabSet, (a) => a.colorType == type).obj;
        }

        /// <summary>
        /// All chain missions share chainMissionSprite; chest and gimmick missions show the first
        /// sprite of that cell type, and color removal missions show sprite 0 of that color.
        /// Mission types without a case return null.
        /// </summary>
        public Sprite GetMissionTargetSprite(Quanonia.Mission mission)
        {
            switch (MasterUtil.ConvertMissionType(mission.mission_type))
            {
                case MissionType.CHAINRED:
                case MissionType.CHAINGREEN:
                case MissionType.CHAINBLUE:
                case MissionType.CHAINYELLOW:
                case MissionType.CHAINPURPLE:
                case MissionType.CHAIN:
                    return chainMissionSprite;
                case MissionType.GETCHEST:
                    return GetCellTypeSprite(CellController.CellType.Chest);
                case MissionType.REACHCOMBO:
                    return comboMissionSprite;
                case MissionType.REMOVEAMEBA:
                    return GetCellTypeSprite(CellController.CellType.Ameba);
                case MissionType.REMOVEGIMMICK_BARRIER:
                    return GetCellTypeSprite(CellController.CellType.Barrier);
                case MissionType.REMOVEGIMMICK_BLOCK:
                    return GetCellTypeSprite(CellController.CellType.Block);
                case MissionType.REMOVEGIMMICK_LOCK:
                    return GetCellTypeSprite(CellController.CellType.Lock);
                case MissionType.REMOVEGIMMICK_OBSTACLE:
                    return GetCellTypeSprite(CellController.CellType.Obstacle);
                case MissionType.REMOVEBLUE:
                    return GetCellSprite(ColorType.Blue);
                case MissionType.REMOVEGREEN:
                    return GetCellSprite(ColorType.Green);
                case MissionType.REMOVEPURPLE:
                    return GetCellSprite(ColorType.Purple);
                case MissionType.REMOVERED:
                    return GetCellSprite(ColorType.Red);
                case MissionType.REMOVEYELLOW:
                    return GetCellSprite(ColorType.Yellow);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Cell pool shared by normal and skill cells; a cell whose GameObject is inactive is free
        /// for reuse, so deactivating a cell is what hands it back.
        /// </summary>
        private List<CellController> cellCache = new List<CellController>();
        /// <summary>
        /// Effect pool per color; PopCellEffect indexes it directly, so a color outside these six
        /// keys, such as Random, throws KeyNotFoundException.
        /// </summary>
        private Dictionary<ColorType, List<GameObject>> cellEffectCache = new Dictionary<ColorType, List<GameObject>>() { { ColorType.Blue, new List<GameObject>() }, { ColorType.Red, new List<GameObject>() }, { ColorType.Green, new List<GameObject>() }, { ColorType.Purple, new List<GameObject>() }, { ColorType.Yellow, new List<GameObject>() }, { ColorType.All, new List<GameObject>() } };

        public CellController PopCellToIndex(ColorType type, int x, int y)
        {         
            //非アクティブなセルをキャッシュから検知
            CellController cell = cellCache.Find((a) => !a.gameObject.activeSelf);

            // Random is resolved to a concrete color through DiscController only when a root state
            // exists; when RootState is null, as IsLevelEditor reports, Random is passed on
            // unchanged to ApplyRender.
            if(type == ColorType.Random && GameMainManager.GetInstance().RootState != null)
            {
                type = GameMainManager.GetInstance().DiscController.GetRandomColor();
            }

            //非アクティブなセルがキャッシュに登録されていた
            if (cell != null)
            {
                // A reused cell is not passed to Initialize again here: it is placed with RePop
                // and its index is reset, and its color comes from the ApplyRender call below.
                cell.gameObject.SetActive(true);
                //非アクティブなセルが検知出来たら、それを指定座標に表示
                cell.RePop(x, y);
                var updator = cell.Updator;
                updator.InitializeIndex(x, y);
            }
            else
            {
                //非アクティブなセルがキャッシュに無かった場合、新たにセルを生成
                cell = Instantiate(gridCellPrefab);
                // A new cell starts as the Default cell type with the requested color.
                cell.Initialize(type, CellController.CellType.Default);
                var updator = cell.Updator;
                updator.InitializeIndex(x, y);

                // SetParent keeps the world transform by default, so the local scale is reset to
                // one afterwards.
                cell.transform.SetParent(GameMainManager.GetInstance().DiscController.pivot);
                cell.transform.localScale = Vector3.one;
                cellCache.Add(cell);
            }

            // Runs on both paths, so a reused cell also takes the requested color.
            cell.ApplyRender(type);

            return cell;
        }

        /// <summary>
        /// Draws from the same pool as PopCellToIndex but calls Initialize with Red and the Skill
        /// cell type on both paths, so whichever cell is reused becomes a skill cell; unlike
        /// PopCellToIndex it calls neither RePop nor ApplyRender.
        /// </summary>
        public CellController PopSkillCell(int x, int y)
        {
            //非アクティブなセルをキャッシュから検知
            CellController cell = cellCache.Find((a) => !a.gameObject.activeSelf);

            //非アクティブなセルがキャッシュに登録されていた
            if (cell != null)
            {
                cell.gameObject.SetActive(true);
                cell.Initialize(ColorType.Red, CellController.CellType.Skill);
                //非アクティブなセルが検知出来たら、それを指定座標に表示
                var updator = cell.Updator;
                updator.InitializeIndex(x, y, false);
            }
            else
            {
                //非アクティブなセルがキャッシュに無かった場合、新たにセルを生成
                cell = Instantiate(gridCellPrefab);
                cell.Initialize(ColorType.Red, CellController.CellType.Skill);
                var updator = cell.Updator;
                updator.InitializeIndex(x, y, false);
                cell.transform.SetParent(GameMainManager.GetInstance().DiscController.pivot);
                cell.transform.localScale = Vector3.one;
                cellCache.Add(cell);
            }

            return cell;
        }

        /// <summary>
        /// Creates 10 inactive instances for each of the five color types converted from 0 to 4, 50
        /// in all, parented under this object; the All list is not filled here, and each converted
        /// type must be a key of cellEffectCache.
        /// </summary>
        public void PreloadCellEffect()
        {
            for(int colorType = 0; colorType <= 4; colorType ++)
            {
                ColorType type = CellController.ConvertColorTypeFromInt(colorType);
                for (int i = 0; i < 10; i++)
                {
                    GameObject effect = Instantiate(GetCellEffect(type));
                    cellEffectCache[type].Add(effect);
                    effect.transform.SetParent(transform);
                    effect.gameObject.SetActive(false);
                }
            }
         
        }

        public void PopCellEffect(ColorType type, Vector3 position)
        {
            // Takes the first inactive effect of that color, or instantiates and registers a new
            // one, so the pool grows when more effects than it holds play within 1.5 seconds.
            GameObject effect = cellEffectCache[type].Find((a) => !a.activeSelf);
            if(effect != null)
            {
                effect.gameObject.SetActive(true);
            }
            else
            {
                effect = Instantiate(GetCellEffect(type));
                cellEffectCache[type].Add(effect);
                effect.transform.SetParent(transform);
            }

            effect.transform.position = position;

            // The DOTween sequence waits 1.5 seconds and then deactivates the effect, which makes
            // it findable as free again.
            var seq = DOTween.Sequence();
            seq.AppendInterval(1.5f);
            seq.AppendCallback(() => {
                effect.SetActive(false);
            });
        }

        public void RemoveRenderObject(GimmickRenderBase render)
        {
            cellRenderManaager.RemoveRender(render);
        }

        /// <summary>
        /// Skill and Default cell types have their own getters on the render manager; every other
        /// type is looked up with the index.
        /// </summary>
        public GimmickRenderBase GetRenderObject(CellController.CellType type, int index)
        {
            if(type == CellController.CellType.Skill)
            {
                return cellRenderManaager.GetSkillRender();
            }
            else if(type == CellController.CellType.Default)
            {
                return cellRenderManaager.GetEmptyRender();
            }
            else
            {
                return cellRenderManaager.GetRender(type, index);
            }
        }

        public GimmickRenderBase GetRenderObject(ColorType color, int index)
        {
            return cellRenderManaager.GetRender(color, index);
        }

        /// <summary>
        /// Maps each Abs area type onto its plain counterpart and each plain type onto itself; a
        /// type with no key here, such as Color, throws KeyNotFoundException in
        /// GetSkillAreaParticleSet.
        /// </summary>
        private static Dictionary<SkillAreaType, SkillAreaType> absoluteAreaTypeConverter = new Dictionary<SkillAreaType, SkillAreaType>
        {
            { SkillAreaType.Vertical, SkillAreaType.Vertical },
            { SkillAreaType.Horizontal, SkillAreaType.Horizontal },
            { SkillAreaType.Cross, SkillAreaType.Cross },
            { SkillAreaType.InclinedCross, SkillAreaType.InclinedCross },
            { SkillAreaType.Area, SkillAreaType.Area },
            { SkillAreaType.AbsVertical, SkillAreaType.Vertical },
            { SkillAreaType.AbsHorizontal, SkillAreaType.Horizontal },
            { SkillAreaType.AbsCross, SkillAreaType.Cross },
            { SkillAreaType.AbsInclinedCross, SkillAreaType.InclinedCross },
            { SkillAreaType.AbsArea, SkillAreaType.Area }
        };

        public Sprite GetSkillSprite(ActiveSkill skill)
        {
            // Enum.ToObject accepts any integer, so a skill_type with no case below falls through
            // to the final return null.
            SkillEffectType EffectType = (SkillEffectType)Enum.ToObject(typeof(SkillEffectType), skill.skill_type);
            SkillAreaType AreaType = (SkillAreaType)Enum.ToObject(typeof(SkillAreaType), skill.area_type);

            switch (EffectType)
            {
                case SkillEffectType.Poke:
                    // The area parameter is a color bitmask tested with 1 << color: an entry whose
                    // color value is 2 tests bit 4, so area_param1 = 5 (bits 1 and 4 set) matches
                    // it. First throws InvalidOperationException when no entry matches.
                    if (AreaType == SkillAreaType.Color)
                    {
                        return skillSprites.First((arg) =>
                        {
                            return
                                arg.effectType == EffectType &&
                                arg.areaType == AreaType &&
                                ((1 << (int)arg.color) & skill.area_param1) != 0;
                        }).sprite;
                    }
                    else
                    {
                        return skillSprites.FirstOrDefault((arg) =>
                        {
                            return
                                arg.effectType == EffectType &&
                                arg.areaType == AreaType;
                        }).sprite;
                    }
                case SkillEffectType.AddLimit:
                    { 
                        // AddLimit entries are taken in array order: the first serves
                        // count-limited stages and the second every other limit type, so at least
                        // two AddLimit entries are needed.
                        int index = GameMainManager.GetInstance().StageManager.CurrentLimitType == LimitType.POKECOUNT ? 0 : 1;
                        return skillSprites.Where((arg) =>
                        {
                            return
                                arg.effectType == EffectType;
                        }).ToArray()[index].sprite;
                    }
                // TransColor tests the color bitmask in skill_param2, and Charge below tests the
                // one in skill_param3, in the same way as area_param1 above.
                case SkillEffectType.TransColor:
                    return skillSprites.FirstOrDefault((arg) =>
                    {
                        return
                            arg.effectType == EffectType &&
                            ((1 << (int)arg.color) & skill.skill_param2) != 0;
                    }).sprite;
                case SkillEffectType.Charge:
                    return skillSprites.FirstOrDefault((arg) =>
                    {
                        return
                            arg.effectType == EffectType &&
                            ((1 << (int)arg.color) & skill.skill_param3) != 0;
                    }).sprite;
                case SkillEffectType.AddScore:
                case SkillEffectType.ChangeAlmighty:
                case SkillEffectType.ChangeSpecial:
                case SkillEffectType.ShuffleAll:
                case SkillEffectType.RemoveObstacle:
                case SkillEffectType.RemoveLock:
                case SkillEffectType.StopAmeba:
                case SkillEffectType.StopCountDown:
                case SkillEffectType.RemoveBlock:
                case SkillEffectType.StopMinusTrap:
                case SkillEffectType.RemoveBarrier:
                    return skillSprites.FirstOrDefault((arg) =>
                    {
                        return
                            arg.effectType == EffectType;
                    }).sprite;
            }

            // Reached only for effect types that have no case above.
            return null;
        }

        public Sprite GetSkillSprite(SkillCellBehaviour behaviour)
        {
            ActiveSkill skill = behaviour.Skill;

            return GetSkillSprite(skill);
        }

        /// <summary>
        /// Assumes an entry with that id exists.
        /// </summary>
        public Sprite GetBonusSkillSprite(long id)
        {
            return Array.Find(bonusSpriteSet, (arg) => arg.id == id).sprite;
        }

        /// <summary>
        /// Matches on the current board size, the mapped area type and the range count. For
        /// example, AbsCross with range 2 finds the Cross set with count 2 for the board's size.
        /// </summary>
        public SkillAreaParticlePrefabSet GetSkillAreaParticleSet(SkillAreaType type, int range)
        {
            BoardSize boardSize = GameMainManager.GetInstance().DiscGridController.CurrentBoardSize;
            // Returns the default value when no set matches all three fields.
            return skillAreaParticle.FirstOrDefault((arg) => 
            {
                return
                    arg.size == boardSize &&
                    arg.type == absoluteAreaTypeConverter[type] &&
                    arg.count == range;
            });
        }

        public SkillEffectParticlePrefabSet GetSkillEffectParticleSet(SkillEffectType type)
        {
            return skillEffectParticle.FirstOrDefault((arg) =>
            {
                return arg.type == type;
            });
        }

        /// <summary>
        /// Unlike the particle getters, this reads .sprite from the match, so it assumes an entry
        /// for the type exists.
        /// </summary>
        public Sprite GetSkillCellBG(SkillEffectType type)
        {
            return skillBG.FirstOrDefault((arg) =>
            {
                return arg.type == type;
            }).sprite;
        }

        public GimmickParticlePrefabSet GetGimmickParticleSet(CellController.CellType type)
        {
            return gimmickParticle.FirstOrDefault((arg) =>
            {
                return arg.type == type;
            });
        }
    }
}
