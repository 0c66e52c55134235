using UnityEngine;
using DAO;

/// <summary>
/// el npc cada vez que hace algo nuevo lo añade a una cola
/// </summary>
public class OrderQueue
{
    /// <summary>
    /// Indica la acción a realizar
    /// </summary>
    public EOrderActions order;
    /// <summary>
    /// Indica el target 
    /// </summary>
    public PlayerStateManager targetPlayer;

    /// <summary>
    /// Indica si el player es un youtuber o un amigo (para aumentar la amistad del amigo)
    /// </summary>
    public bool playerIsActive = true;

    /// <summary>
    /// Indica el target tipo TObject
    /// </summary>
    public TObject targetObject;
    /// <summary>
    /// Posición concreta a a la que tiene que llegar en el suelo
    /// </summary>
    public Vector3 targetPosition;

    /// <summary>
    /// Indica el siguiente estado
    /// </summary>
    public EPlayerStates wantedState;

    /// <summary>
    /// Indica el amigo del player si se da el caso que hay que tenerlo en cuenta
    /// </summary>
    public Friend_data friend;

    /// <summary>
    /// Indica si se trata de un trabajo y que trabajo es
    /// </summary>
    public JobData jobData;

    /// <summary>
    /// Si es false se ignorará este OrderQueue
    /// </summary>
    public bool isActive;

    /// <summary>
    /// Indica el asunto de la conversación que tienen que tener un player con otro
    /// </summary>
    public PlayerTalkState.ETalkSubject talkSubject = PlayerTalkState.ETalkSubject.None;

    /// <summary>
    /// Indica el id del friend-control para la creación de tareas programadas a partir del 2do día
    /// </summary>
    public int id;

    /// <summary>
    /// Indica la acción que seguirá en la puerta (usado para controlar que no avance en la cola de orders hasta que llegue a ella y seguir de lo que se ha hecho)
    /// </summary>
    public YoutuberController.YoutuberAction exitDoorAction = null;
    
    /// <summary>
    /// Indica el id_youtuber_video con el que estaba editando (usado en caso de que deba cogerse otro ordenador enmedio de la edición --> se aborta la edición de momento)
    /// </summary>
    public int id_youtuber_video;
    /// <summary>
    /// Built from youtuber ID, current day and order, so two orders of the same kind on the same
    /// day share one ID.
    /// </summary>
    public string uniqueID;

    /// <summary>
    /// Leaves every field at its default, including isActive false and an empty uniqueID.
    /// </summary>
    public OrderQueue() { }

    public OrderQueue(EOrderActions t, PlayerStateManager _target, TObject _tobj, Vector3 _targetPosition)
    {
        order = t;
        targetPlayer = _target;
        targetObject = _tobj;
        wantedState = EPlayerStates.PS_None;
        targetPosition = _targetPosition;
        isActive = true;
        GenerateUniqueId();
    }

    public OrderQueue(EOrderActions t, PlayerStateManager _target, TObject _tobj)
    {
        order = t;
        targetPlayer = _target;
        targetObject = _tobj;
        wantedState = EPlayerStates.PS_None;
        targetPosition = Vector3.zero;
        isActive = true;
        GenerateUniqueId();
    }

    public OrderQueue(EOrderActions t, PlayerStateManager _target, TObject _tobj, YoutuberController.YoutuberAction _exitDoorAction)
    {
        order = t;
        targetPlayer = _target;
        targetObject = _tobj;
        wantedState = EPlayerStates.PS_None;
        targetPosition = Vector3.zero;
        isActive = true;
        exitDoorAction = _exitDoorAction;
        GenerateUniqueId();
    }

    public OrderQueue(EOrderActions t, PlayerStateManager _target, TObject _tobj, bool _playerisactive, PlayerTalkState.ETalkSubject _talkSubject = PlayerTalkState.ETalkSubject.None)
    {
        order = t;
        targetPlayer = _target;
        targetObject = _tobj;
        wantedState = EPlayerStates.PS_None;
        targetPosition = Vector3.zero;
        isActive = true;
        playerIsActive = _playerisactive;
        talkSubject = _talkSubject;
        GenerateUniqueId();
    }

    public OrderQueue(EOrderActions t, PlayerStateManager _target, TObject _tobj, Friend_data _friend)
    {
        order = t;
        targetPlayer = _target;
        targetObject = _tobj;
        wantedState = EPlayerStates.PS_None;
        targetPosition = Vector3.zero;
        friend = _friend;
        isActive = true;
        GenerateUniqueId();
    }


    /// <summary>
    /// Leaves targetPosition at its default of zero.
    /// </summary>
    public OrderQueue(EOrderActions t, PlayerStateManager _target)
    {
        order = t;
        targetPlayer = _target;
        targetObject = null;
        wantedState = EPlayerStates.PS_None;
        isActive = true;
        GenerateUniqueId();
    }

    public OrderQueue(EOrderActions t, PlayerStateManager _target, int _id_youtuber_video)
    {
        order = t;
        targetPlayer = _target;
        targetObject = null;
        wantedState = EPlayerStates.PS_None;
        isActive = true;
        id_youtuber_video = _id_youtuber_video;
        GenerateUniqueId();
    }

    public OrderQueue(EOrderActions t, PlayerStateManager _target, TObject _tobj, int _id_youtuber_video)
    {
        order = t;
        targetPlayer = _target;
        targetObject = _tobj;
        wantedState = EPlayerStates.PS_None;
        targetPosition = Vector3.zero;
        isActive = true;
        id_youtuber_video = _id_youtuber_video;
        GenerateUniqueId();
    }

    /// <summary>
    /// Needs Game.instance and its engine; an order built before they exist throws here.
    /// </summary>
    public void GenerateUniqueId()
    {
        uniqueID = (Game.instance.GetEngine().youtuber.GetID() + "_" + Game.instance.GetEngine().current_day + "_" + order);
    }

    /// <summary>
    /// Clase interna para obtener los datos del trabajo
    /// </summary>
    public class JobData
    {
        public WorkData.Work work;
        public float remaining;
    }
}
