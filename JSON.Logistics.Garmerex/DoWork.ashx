<%@ WebHandler Class="JSON.Logistics.Garmerex.DoWork" %>
