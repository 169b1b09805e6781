/*
 * Keeps mail messages as one JSON record in the data service, reloading it before every operation
 * and writing it back after each change. Lootbox entries are grouped by the part of their item uid
 * before the first colon, so variants of one lootbox stack into a single message, while other
 * items stack only on an exact uid match. Each save also invokes _onUpdate if it is set.
 */
using System.Collections.Generic;
using System.Linq;
using Acme.Cloud.DataService.Interfaces;
using Survival.Controllers;
using Things.Models;
using UnityEngine;

namespace DefaultNamespace.ModernShop.Mail
{
    public partial class MailManager
    {
        private const string SAVE_KEY = "mail.messages.data";

        private readonly IDataService _dataService;
        private readonly Items _items;
        private readonly Statistics.Signals.StatisticsAdd _statisticsAdd;
        private readonly MailIndexer _mailIndexer;
        
        private MailMessages _data;

        public void PutLootbox(string uid, int count)
        {
            Load();
            // A stored lootbox whose header equals uid absorbs the count instead of getting a new
            // message.
            MailMessage m = _data.Messages.FirstOrDefault(x => GetLootboxHeader(x.Item) == uid);
            
            if (m != null)
            {
                m.Quantity += count;
                Save();
                return;
            }
            
            MailMessage message = new MailMessage
            {
                Index = _mailIndexer.GetNextIndex(),
                Placement = "lootbox",
                Item = uid,
                Quantity = count
            };

            _data.Messages.Add(message);
            
            Save();
        }

        public int GetLootboxCount(string marketUid)
        {
            Load();
            
            MailMessage m = _data.Messages.FirstOrDefault(message => GetLootboxHeader(message.Item) == marketUid);

            return m == null ? 0 : m.Quantity;
        }

        public void RemoveLootBox(string uid)
        {
            Load();
            string header = GetLootboxHeader(uid);
            // A header of "chest" removes both "chest" and "chest:5".
            List<MailMessage> list = _data.Messages.FindAll(m => GetLootboxHeader(m.Item) == header);

            for (int i = 0; i < list.Count; i++)
                _data.Messages.Remove(list[i]);
            Save();
        }

        private string GetLootboxHeader(string lootbox)
        {
            // "chest:gold" gives "chest"; a uid without a colon is returned whole.
            return lootbox.Split(':')[0];
        }

        public void PutMessage(MailMessage message)
        {
            Load();
            
            // The incoming message takes a fresh index and absorbs any stackable ones. For
            // example, an existing quantity of 3 plus an incoming 2 leaves a single message with 5
            // under the new index.
            message.Index = _mailIndexer.GetNextIndex();
            
            List<MailMessage> stackMessages = GetStackMessages(message);

            foreach (MailMessage m in stackMessages)
            {
                message.Quantity += m.Quantity;
                _data.Messages.Remove(m);
            }
            
            _data.Messages.Add(message);

            Save();
        }

        private List<MailMessage> GetStackMessages(MailMessage message)
        {
            string header = GetLootboxHeader(message.Item);

            // Items without the BOX marker stack only with messages holding the identical uid.
            if (!message.Item.Contains(MailItemUids.BOX))
                return _data.Messages.FindAll(m => m.Item == message.Item);
            
            return _data.Messages.FindAll(m => GetLootboxHeader(m.Item) == header);
        }

        public List<MailMessage> GetMessages()
        {
            Load();
            // This is the loaded list itself; edits made through it are lost at the next Load
            // unless a save runs first.
            return _data.Messages;
        }

        public void RemoveMessage(int index)
        {
            Load();
            _data.Messages.RemoveAll(message => message.Index == index);
            Save();
        }
        
        public void RemoveFromMessage(int index, ItemForAdd item)
        {
            Load();
            MailMessage m = _data.Messages.Find(message => message.Index == index);

            if (m != null)
            {
                // The quantity is not checked against zero, and the message stays even when it
                // reaches zero. When no message has this index, the inventory is left untouched.
                m.Quantity -= item.Count;
                EventsInventory.Remove(item);
                Save();
            }
        }

        public int CountMessages()
        {
            Load();
            
            if (_data == null)
                return 0;
            
            return _data.Messages.Count;
        }

        private void Load()
        {
            var data = _dataService.TryGetString(SAVE_KEY);

            // A missing or empty record starts an empty collection.
            _data = string.IsNullOrEmpty(data) ? new MailMessages() : JsonUtility.FromJson<MailMessages>(data);
        }
        
        private void Save()
        {
            _dataService.Change(new Settings(SAVE_KEY, JsonUtility.ToJson(_data)));
            _onUpdate?.Invoke();
        }
    }
}
