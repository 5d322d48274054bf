using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using Ionic.BZip2;
using Wkx;
using ZalroVan.Auxiliary;
using ZalroVan.Configurations;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Enums;
using ZalroVan.OnlineTransport.NavtrackerBackEnd.NavtrackerBackEndApi.Models;

namespace ZalroVan.BL.UserObjects
{
    /// <summary>
    /// One user object: a point, line or area drawn on the map in a category (a data layer of the
    /// back end). Its geometry comes with it, or is loaded when it is first shown.
    /// </summary>
    internal class UserObjectModel : INotifyPropertyChanged
    {
        private string _name;
        private string _description;
        private Geometry _geography;
        private string _visualStyleText;
        private UserObjectVisualStyle _visualStyle;
        private bool _isLoadingGeography;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 0 for an object that has not been saved yet.
        /// </summary>
        public int Id { get; set; }

        public int CategoryId { get; set; }

        public bool IsEditable { get; set; }

        public DateTime UpdateTime { get; set; }

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged();
            }
        }

        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Longitude in X, latitude in Y; null until loaded.
        /// </summary>
        public Geometry Geography
        {
            get { return _geography; }
            set
            {
                _geography = value;
                RaisePropertyChanged();
            }
        }

        public UserObjectVisualStyle VisualStyle
        {
            get { return _visualStyle ?? (_visualStyle = UserObjectVisualStyle.Parse(_visualStyleText)); }
        }

        public static UserObjectModel FromUserObject(DataLayerObjectInfoViewModel userObject, UserObjectCategoryModel category)
        {
            if (!userObject.Id.HasValue)
            {
                return null;
            }

            return new UserObjectModel
            {
                Id = userObject.Id.Value,
                CategoryId = category.Id,
                IsEditable = userObject.IsEditable.GetValueOrDefault(),
                UpdateTime = userObject.UpdateTime.GetValueOrDefault(),
                Name = userObject.Name,
                Description = userObject.Description,
                Geography = ReadGeography(userObject.GeographyInfo),
                _visualStyleText = string.IsNullOrEmpty(userObject.VisualStyle) ? category.VisualStyle : userObject.VisualStyle,
            };
        }

        /// <summary>
        /// The object as the back end stores it, its geometry as WKT.
        /// </summary>
        public static DataLayerObjectInfoViewModel GetUserObject(UserObjectModel userObjectModel)
        {
            return new DataLayerObjectInfoViewModel
            {
                Id = userObjectModel.Id,
                LayerId = userObjectModel.CategoryId,
                Name = userObjectModel.Name,
                Description = userObjectModel.Description,
                GeographyInfo = new GeographyInfo((int)DataLayerObjectGeographyFormat.Wkt,
                    Encoding.UTF8.GetBytes(userObjectModel.Geography.SerializeString<WktSerializer>()))
            };
        }

        /// <summary>
        /// The geometry of a WKT or WKT-in-BZip2 geography; null when it is to be loaded later
        /// (LazyLoad) or has no data.
        /// </summary>
        public static Geometry ReadGeography(GeographyInfo geographyInfo)
        {
            if (geographyInfo?.Data == null || geographyInfo.Data.Length == 0)
            {
                return null;
            }

            switch ((DataLayerObjectGeographyFormat)geographyInfo.Format.GetValueOrDefault())
            {
                case DataLayerObjectGeographyFormat.Wkt:
                    return Geometry.Deserialize<WktSerializer>(Encoding.UTF8.GetString(geographyInfo.Data));
                case DataLayerObjectGeographyFormat.WktBZip2:
                    using (var reader = new StreamReader(new BZip2InputStream(new MemoryStream(geographyInfo.Data)), Encoding.UTF8))
                    {
                        return Geometry.Deserialize<WktSerializer>(reader.ReadToEnd());
                    }
                default:
                    return null;
            }
        }

        public UserObjectModel Clone()
        {
            return new UserObjectModel
            {
                Id = Id,
                CategoryId = CategoryId,
                IsEditable = IsEditable,
                UpdateTime = UpdateTime,
                Name = Name,
                Description = Description,
                Geography = Geography,
                _visualStyleText = _visualStyleText,
            };
        }

        /// <summary>
        /// The customers the object is shared with; none for an object not saved yet.
        /// </summary>
        public PermissionsOnDataObject GetPermissions()
        {
            return Id == 0 ? null : UserConfigurationManager.Instance.GetUserObjectPermissions(Id);
        }

        /// <summary>
        /// Loads the geometry in the background; onLoadingFailed gets a message when it can't be
        /// had.
        /// </summary>
        public void LoadGeographyInfo(Action<string> onLoadingFailed)
        {
            if (_isLoadingGeography)
            {
                return;
            }

            _isLoadingGeography = true;
            Task.Run(() =>
            {
                try
                {
                    var geography = ReadGeography(UserConfigurationManager.Instance.GetUserObjectGeographyInfo(Id, UpdateTime));
                    if (geography == null)
                    {
                        onLoadingFailed?.Invoke(string.Format("Failed to load the item {0}", Name));
                        return;
                    }

                    Geography = geography;
                }
                catch (Exception ex)
                {
                    Logger.Log(Logger.LoggingType.Error, "[UserObjectModel.LoadGeographyInfo]", string.Format("Failed to read the geography of user object {0}", Id), ex);
                    onLoadingFailed?.Invoke(string.Format("Failed to load the item {0}", Name));
                }
                finally
                {
                    _isLoadingGeography = false;
                }
            });
        }

        protected virtual void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
